namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class FUNCTION_KEY_ASSIGN_ITEM_ENTRY {
        
        private FUNCTION_KEY_ASSIGN_ITEM_TYPE item_typeField;
        
        private bool item_typeFieldSpecified;
        
        private int program_idField;
        
        private bool program_idFieldSpecified;
        
        private string application_idField;
        
        private ON_OFF_TYPE optionField;
        
        private bool optionFieldSpecified;

        public FUNCTION_KEY_ASSIGN_ITEM_TYPE item_type {
            get {
                return this.item_typeField;
            }
            set {
                this.item_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool item_typeSpecified {
            get {
                return this.item_typeFieldSpecified;
            }
            set {
                this.item_typeFieldSpecified = value;
            }
        }

        public int program_id {
            get {
                return this.program_idField;
            }
            set {
                this.program_idField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool program_idSpecified {
            get {
                return this.program_idFieldSpecified;
            }
            set {
                this.program_idFieldSpecified = value;
            }
        }

        public string application_id {
            get {
                return this.application_idField;
            }
            set {
                this.application_idField = value;
            }
        }

        public ON_OFF_TYPE option {
            get {
                return this.optionField;
            }
            set {
                this.optionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool optionSpecified {
            get {
                return this.optionFieldSpecified;
            }
            set {
                this.optionFieldSpecified = value;
            }
        }
    }
}
