#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_account_information_listResponse
    {
        private RESULT_CODE_TYPE resultField;

        private ACCOUNT_INFORMATION_ENTRY[] account_informationField;

        private ACCOUNT_INFORMATION_ENTRY[] account_managementField;

        private COUNTER_TYPE counterField;

        /// <remarks/>
        public RESULT_CODE_TYPE result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("account_information")]
        public ACCOUNT_INFORMATION_ENTRY[] account_information
        {
            get
            {
                return this.account_informationField;
            }
            set
            {
                this.account_informationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("account_management")]
        public ACCOUNT_INFORMATION_ENTRY[] account_management
        {
            get
            {
                return this.account_managementField;
            }
            set
            {
                this.account_managementField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public COUNTER_TYPE counter
        {
            get
            {
                return this.counterField;
            }
            set
            {
                this.counterField = value;
            }
        }
    }
}
