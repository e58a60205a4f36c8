/*
 * Reply to a counter query, which XmlSerializer reads from a root element in the
 * account-management namespace. Several sibling replies above use an empty root namespace instead,
 * and a root in any other namespace will not deserialize into this class.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management", IsNullable=false)]
    public partial class get_counterResponse
    {

        private RESULT_CODE_TYPE resultField;

        /// <summary>
        /// Holds a single counter_data element. The counter array below collects each repeated
        /// counter element as a direct child, with no wrapper element around them.
        /// </summary>
        private ALL_COUNTER_ENTRY counter_dataField;

        /// <remarks/>
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }

        /// <remarks/>
        public ALL_COUNTER_ENTRY counter_data {
            get {
                return this.counter_dataField;
            }
            set {
                this.counter_dataField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("counter")]
        public ACCOUNT_COUNTER_ENTRY[] counter { get; set; }
    }
}
