#pragma warning disable CS1591
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class PANEL_QUICK_SETUP_ENTRY {
        
        private COPY_QUICK_SETUP_ENTRY copyField;
        
        private SEND_QUICK_SETUP_ENTRY sendField;
        
        private BOX_STORE_FILE_QUICK_SETUP_ENTRY box_storeField;
        
        private BOX_PRINT_QUICK_SETUP_ENTRY box_printField;
        
        private BOX_SEND_QUICK_SETUP_ENTRY box_sendField;
        
        private FAX_QUICK_SETUP_ENTRY faxField;

        public COPY_QUICK_SETUP_ENTRY copy {
            get {
                return this.copyField;
            }
            set {
                this.copyField = value;
            }
        }
        
        public SEND_QUICK_SETUP_ENTRY send {
            get {
                return this.sendField;
            }
            set {
                this.sendField = value;
            }
        }
        
        public BOX_STORE_FILE_QUICK_SETUP_ENTRY box_store {
            get {
                return this.box_storeField;
            }
            set {
                this.box_storeField = value;
            }
        }
        
        public BOX_PRINT_QUICK_SETUP_ENTRY box_print {
            get {
                return this.box_printField;
            }
            set {
                this.box_printField = value;
            }
        }
        
        public BOX_SEND_QUICK_SETUP_ENTRY box_send {
            get {
                return this.box_sendField;
            }
            set {
                this.box_sendField = value;
            }
        }
        
        public FAX_QUICK_SETUP_ENTRY fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
    }
}
#pragma warning restore CS1591
