/*
 * Request body for reading a counter, written by XmlSerializer as a root element in the
 * account-management namespace; the public properties become child elements in declaration order,
 * so counter_type is sent before code.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management", IsNullable=false)]
    public partial class get_counterRequest
    {

        /// <summary>
        /// Backing field for counter_type, whereas code below is an auto-property; a null code is
        /// left out of the XML.
        /// </summary>
        private COUNTER_TYPE counter_typeField;

        /// <remarks/>
        public COUNTER_TYPE counter_type {
            get {
                return this.counter_typeField;
            }
            set {
                this.counter_typeField = value;
            }
        }

        /// <remarks/>
        public string code { get; set; }
    }
}
