namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class DIGITAL_NOTE_INFORMATION_ENTRY {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private int priorityField;
        
        private bool priorityFieldSpecified;
        
        private DIGITAL_NOTE_DISPLAY_AREA_TYPE display_areaField;
        
        private bool display_areaFieldSpecified;
        
        private DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[] panel_display_targetField;
        
        private DIGITAL_NOTE_DATA_TYPE data_typeField;
        
        private bool data_typeFieldSpecified;
        
        private ON_OFF_TYPE showing_information_boardField;
        
        private bool showing_information_boardFieldSpecified;
        
        private DIGITAL_NOTE_MESSAGE_ENTRY message_informationField;

        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }

        public int priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prioritySpecified {
            get {
                return this.priorityFieldSpecified;
            }
            set {
                this.priorityFieldSpecified = value;
            }
        }

        public DIGITAL_NOTE_DISPLAY_AREA_TYPE display_area {
            get {
                return this.display_areaField;
            }
            set {
                this.display_areaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_areaSpecified {
            get {
                return this.display_areaFieldSpecified;
            }
            set {
                this.display_areaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("panel_display_target")]
        public DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[] panel_display_target {
            get {
                return this.panel_display_targetField;
            }
            set {
                this.panel_display_targetField = value;
            }
        }

        public DIGITAL_NOTE_DATA_TYPE data_type {
            get {
                return this.data_typeField;
            }
            set {
                this.data_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool data_typeSpecified {
            get {
                return this.data_typeFieldSpecified;
            }
            set {
                this.data_typeFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE showing_information_board {
            get {
                return this.showing_information_boardField;
            }
            set {
                this.showing_information_boardField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool showing_information_boardSpecified {
            get {
                return this.showing_information_boardFieldSpecified;
            }
            set {
                this.showing_information_boardFieldSpecified = value;
            }
        }

        public DIGITAL_NOTE_MESSAGE_ENTRY message_information {
            get {
                return this.message_informationField;
            }
            set {
                this.message_informationField = value;
            }
        }
    }
}
