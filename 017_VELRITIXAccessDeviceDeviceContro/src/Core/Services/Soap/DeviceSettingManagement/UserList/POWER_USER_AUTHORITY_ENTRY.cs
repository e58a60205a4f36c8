#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public partial class POWER_USER_AUTHORITY_ENTRY
    {
        
        private PERMIT_PROHIBIT_TYPE power_user_authority_1Field;
        
        private bool power_user_authority_1FieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE power_user_authority_2Field;
        
        private bool power_user_authority_2FieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE power_user_authority_3Field;
        
        private bool power_user_authority_3FieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE power_user_authority_4Field;
        
        private bool power_user_authority_4FieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE power_user_authority_5Field;
        
        private bool power_user_authority_5FieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE power_user_authority_6Field;
        
        private bool power_user_authority_6FieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PERMIT_PROHIBIT_TYPE power_user_authority_1
        {
            get
            {
                return this.power_user_authority_1Field;
            }
            set
            {
                this.power_user_authority_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool power_user_authority_1Specified
        {
            get
            {
                return this.power_user_authority_1FieldSpecified;
            }
            set
            {
                this.power_user_authority_1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PERMIT_PROHIBIT_TYPE power_user_authority_2
        {
            get
            {
                return this.power_user_authority_2Field;
            }
            set
            {
                this.power_user_authority_2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool power_user_authority_2Specified
        {
            get
            {
                return this.power_user_authority_2FieldSpecified;
            }
            set
            {
                this.power_user_authority_2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PERMIT_PROHIBIT_TYPE power_user_authority_3
        {
            get
            {
                return this.power_user_authority_3Field;
            }
            set
            {
                this.power_user_authority_3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool power_user_authority_3Specified
        {
            get
            {
                return this.power_user_authority_3FieldSpecified;
            }
            set
            {
                this.power_user_authority_3FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PERMIT_PROHIBIT_TYPE power_user_authority_4
        {
            get
            {
                return this.power_user_authority_4Field;
            }
            set
            {
                this.power_user_authority_4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool power_user_authority_4Specified
        {
            get
            {
                return this.power_user_authority_4FieldSpecified;
            }
            set
            {
                this.power_user_authority_4FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PERMIT_PROHIBIT_TYPE power_user_authority_5
        {
            get
            {
                return this.power_user_authority_5Field;
            }
            set
            {
                this.power_user_authority_5Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool power_user_authority_5Specified
        {
            get
            {
                return this.power_user_authority_5FieldSpecified;
            }
            set
            {
                this.power_user_authority_5FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PERMIT_PROHIBIT_TYPE power_user_authority_6
        {
            get
            {
                return this.power_user_authority_6Field;
            }
            set
            {
                this.power_user_authority_6Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool power_user_authority_6Specified
        {
            get
            {
                return this.power_user_authority_6FieldSpecified;
            }
            set
            {
                this.power_user_authority_6FieldSpecified = value;
            }
        }
    }
}
