#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public partial class JOB_AUTHORIZATION_ENTRY
    {
        
        private PERMIT_PROHIBIT_TYPE print_restriction_black_and_whiteField;
        
        private bool print_restriction_black_and_whiteFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE print_restriction_full_colorField;
        
        private bool print_restriction_full_colorFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE copy_restriction_black_and_whiteField;
        
        private bool copy_restriction_black_and_whiteFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE copy_restriction_single_colorField;
        
        private bool copy_restriction_single_colorFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE copy_restriction_full_colorField;
        
        private bool copy_restriction_full_colorFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE send_restrictionField;
        
        private bool send_restrictionFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE fax_send_restrictionField;
        
        private bool fax_send_restrictionFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE storing_restriction_in_boxField;
        
        private bool storing_restriction_in_boxFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE storing_restriction_in_memoryField;
        
        private bool storing_restriction_in_memoryFieldSpecified;
        
        private DUPLEX_PERMIT_PROHIBIT_TYPE copy_print_duplexField;
        
        private bool copy_print_duplexFieldSpecified;
        
        private COMBINE_PERMIT_PROHIBIT_TYPE copy_print_combineField;
        
        private bool copy_print_combineFieldSpecified;
        
        private ECOPRINT_PERMIT_PROHIBIT_TYPE copy_print_ecoprintField;
        
        private bool copy_print_ecoprintFieldSpecified;
        
        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE print_restriction_black_and_white
        {
            get
            {
                return this.print_restriction_black_and_whiteField;
            }
            set
            {
                this.print_restriction_black_and_whiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_restriction_black_and_whiteSpecified
        {
            get
            {
                return this.print_restriction_black_and_whiteFieldSpecified;
            }
            set
            {
                this.print_restriction_black_and_whiteFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE print_restriction_full_color
        {
            get
            {
                return this.print_restriction_full_colorField;
            }
            set
            {
                this.print_restriction_full_colorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_restriction_full_colorSpecified
        {
            get
            {
                return this.print_restriction_full_colorFieldSpecified;
            }
            set
            {
                this.print_restriction_full_colorFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE copy_restriction_black_and_white
        {
            get
            {
                return this.copy_restriction_black_and_whiteField;
            }
            set
            {
                this.copy_restriction_black_and_whiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_restriction_black_and_whiteSpecified
        {
            get
            {
                return this.copy_restriction_black_and_whiteFieldSpecified;
            }
            set
            {
                this.copy_restriction_black_and_whiteFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE copy_restriction_single_color
        {
            get
            {
                return this.copy_restriction_single_colorField;
            }
            set
            {
                this.copy_restriction_single_colorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_restriction_single_colorSpecified
        {
            get
            {
                return this.copy_restriction_single_colorFieldSpecified;
            }
            set
            {
                this.copy_restriction_single_colorFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE copy_restriction_full_color
        {
            get
            {
                return this.copy_restriction_full_colorField;
            }
            set
            {
                this.copy_restriction_full_colorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_restriction_full_colorSpecified
        {
            get
            {
                return this.copy_restriction_full_colorFieldSpecified;
            }
            set
            {
                this.copy_restriction_full_colorFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE send_restriction
        {
            get
            {
                return this.send_restrictionField;
            }
            set
            {
                this.send_restrictionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool send_restrictionSpecified
        {
            get
            {
                return this.send_restrictionFieldSpecified;
            }
            set
            {
                this.send_restrictionFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE fax_send_restriction
        {
            get
            {
                return this.fax_send_restrictionField;
            }
            set
            {
                this.fax_send_restrictionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_send_restrictionSpecified
        {
            get
            {
                return this.fax_send_restrictionFieldSpecified;
            }
            set
            {
                this.fax_send_restrictionFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE storing_restriction_in_box
        {
            get
            {
                return this.storing_restriction_in_boxField;
            }
            set
            {
                this.storing_restriction_in_boxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storing_restriction_in_boxSpecified
        {
            get
            {
                return this.storing_restriction_in_boxFieldSpecified;
            }
            set
            {
                this.storing_restriction_in_boxFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE storing_restriction_in_memory
        {
            get
            {
                return this.storing_restriction_in_memoryField;
            }
            set
            {
                this.storing_restriction_in_memoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storing_restriction_in_memorySpecified
        {
            get
            {
                return this.storing_restriction_in_memoryFieldSpecified;
            }
            set
            {
                this.storing_restriction_in_memoryFieldSpecified = value;
            }
        }

        /// <remarks/>
        public DUPLEX_PERMIT_PROHIBIT_TYPE copy_print_duplex
        {
            get
            {
                return this.copy_print_duplexField;
            }
            set
            {
                this.copy_print_duplexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_print_duplexSpecified
        {
            get
            {
                return this.copy_print_duplexFieldSpecified;
            }
            set
            {
                this.copy_print_duplexFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public COMBINE_PERMIT_PROHIBIT_TYPE copy_print_combine
        {
            get
            {
                return this.copy_print_combineField;
            }
            set
            {
                this.copy_print_combineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_print_combineSpecified
        {
            get
            {
                return this.copy_print_combineFieldSpecified;
            }
            set
            {
                this.copy_print_combineFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ECOPRINT_PERMIT_PROHIBIT_TYPE copy_print_ecoprint
        {
            get
            {
                return this.copy_print_ecoprintField;
            }
            set
            {
                this.copy_print_ecoprintField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_print_ecoprintSpecified
        {
            get
            {
                return this.copy_print_ecoprintFieldSpecified;
            }
            set
            {
                this.copy_print_ecoprintFieldSpecified = value;
            }
        }
    }
}
