/*
 * Bundles the accounting counter and the device life counter into one XML-serializable object in
 * the account management namespace. Each property only stores and returns its backing field, so
 * either one is null until it is set or filled in from XML.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    public partial class ALL_COUNTER_ENTRY
    {

        private ACCOUNTING_COUNTER_ENTRY accounting_counterField;

        /// <summary>
        /// Its whole payload is the unsigned counter value held by DEVICE_LIFE_COUNTER_ENTRY.
        /// </summary>
        private DEVICE_LIFE_COUNTER_ENTRY device_life_counterField;

        /// <remarks/>
        public ACCOUNTING_COUNTER_ENTRY accounting_counter {
            get {
                return this.accounting_counterField;
            }
            set {
                this.accounting_counterField = value;
            }
        }

        /// <remarks/>
        public DEVICE_LIFE_COUNTER_ENTRY device_life_counter {
            get {
                return this.device_life_counterField;
            }
            set {
                this.device_life_counterField = value;
            }
        }
    }
}
