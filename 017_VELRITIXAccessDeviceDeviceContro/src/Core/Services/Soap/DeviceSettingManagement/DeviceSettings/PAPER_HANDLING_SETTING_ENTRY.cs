namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class PAPER_HANDLING_SETTING_ENTRY
    {
        private CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY[] all_cassette_paper_setting_confirmationField;

        [System.Xml.Serialization.XmlElementAttribute("all_cassette_paper_setting_confirmation")]
        public CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY[] all_cassette_paper_setting_confirmation {
            get {
                return this.all_cassette_paper_setting_confirmationField;
            }
            set {
                this.all_cassette_paper_setting_confirmationField = value;
            }
        }

        private PAPER_SELECT_TYPE paper_selectField;

        public PAPER_SELECT_TYPE paper_select {
            get {
                return this.paper_selectField;
            }
            set {
                this.paper_selectField = value;
            }
        }

        private bool paper_selectFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paper_selectSpecified {
            get {
                return this.paper_selectFieldSpecified;
            }
            set {
                this.paper_selectFieldSpecified = value;
            }
        }

        private AUTO_PAPER_SELECT_TYPE auto_paper_selectField;

        public AUTO_PAPER_SELECT_TYPE auto_paper_select {
            get {
                return this.auto_paper_selectField;
            }
            set {
                this.auto_paper_selectField = value;
            }
        }

        private bool auto_paper_selectFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_paper_selectSpecified {
            get {
                return this.auto_paper_selectFieldSpecified;
            }
            set {
                this.auto_paper_selectFieldSpecified = value;
            }
        }

        private CASSETTE_TYPE default_cassetteField;

        public CASSETTE_TYPE default_cassette {
            get {
                return this.default_cassetteField;
            }
            set {
                this.default_cassetteField = value;
            }
        }

        private bool default_cassetteFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool default_cassetteSpecified {
            get {
                return this.default_cassetteFieldSpecified;
            }
            set {
                this.default_cassetteFieldSpecified = value;
            }
        }

        private SPECIAL_MEDIA_TYPE special_media_typeField;

        public SPECIAL_MEDIA_TYPE special_media_type {
            get {
                return this.special_media_typeField;
            }
            set {
                this.special_media_typeField = value;
            }
        }

        private bool special_media_typeFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool special_media_typeSpecified {
            get {
                return this.special_media_typeFieldSpecified;
            }
            set {
                this.special_media_typeFieldSpecified = value;
            }
        }

        private AUTO_MEDIA_TYPE_ENTRY auto_media_typeField;

        public AUTO_MEDIA_TYPE_ENTRY auto_media_type {
            get {
                return this.auto_media_typeField;
            }
            set {
                this.auto_media_typeField = value;
            }
        }

        private CASSETTE_MEDIA_INFORMATION_ENTRY[] all_cassette_media_informationField;

        [System.Xml.Serialization.XmlElementAttribute("all_cassette_media_information")]
        public CASSETTE_MEDIA_INFORMATION_ENTRY[] all_cassette_media_information {
            get {
                return this.all_cassette_media_informationField;
            }
            set {
                this.all_cassette_media_informationField = value;
            }
        }

        private CUSTOM_MEDIA_SIZE_ENTRY[] all_custom_media_informationField;

        [System.Xml.Serialization.XmlElementAttribute("all_custom_media_information")]
        public CUSTOM_MEDIA_SIZE_ENTRY[] all_custom_media_information {
            get {
                return this.all_custom_media_informationField;
            }
            set {
                this.all_custom_media_informationField = value;
            }
        }

        private MEDIA_TYPE_ATTRIBUTE_ENTRY[] all_media_type_attributeField;

        [System.Xml.Serialization.XmlElementAttribute("all_media_type_attribute")]
        public MEDIA_TYPE_ATTRIBUTE_ENTRY[] all_media_type_attribute {
            get {
                return this.all_media_type_attributeField;
            }
            set {
                this.all_media_type_attributeField = value;
            }
        }

        private COVER_PAGE_ENTRY cover_pageField;

        public COVER_PAGE_ENTRY cover_page {
            get {
                return this.cover_pageField;
            }
            set {
                this.cover_pageField = value;
            }
        }

        private ON_OFF_TYPE size_error_detectionField;

        public ON_OFF_TYPE size_error_detection {
            get {
                return this.size_error_detectionField;
            }
            set {
                this.size_error_detectionField = value;
            }
        }

        private bool size_error_detectionFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool size_error_detectionSpecified {
            get {
                return this.size_error_detectionFieldSpecified;
            }
            set {
                this.size_error_detectionFieldSpecified = value;
            }
        }

        private CASSETTE_GROUP_SETTING_ENTRY[] cassette_group_settingField;

        [System.Xml.Serialization.XmlElementAttribute("cassette_group_setting")]
        public CASSETTE_GROUP_SETTING_ENTRY[] cassette_group_setting {
            get {
                return this.cassette_group_settingField;
            }
            set {
                this.cassette_group_settingField = value;
            }
        }

        private ON_OFF_TYPE[] all_custom_media_size_enableField;

        [System.Xml.Serialization.XmlElementAttribute("all_custom_media_size_enable")]
        public ON_OFF_TYPE[] all_custom_media_size_enable {
            get {
                return this.all_custom_media_size_enableField;
            }
            set {
                this.all_custom_media_size_enableField = value;
            }
        }

        private ON_OFF_TYPE mp_tray_no_paper_error_detectionField;

        public ON_OFF_TYPE mp_tray_no_paper_error_detection {
            get {
                return this.mp_tray_no_paper_error_detectionField;
            }
            set {
                this.mp_tray_no_paper_error_detectionField = value;
            }
        }

        private bool mp_tray_no_paper_error_detectionFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mp_tray_no_paper_error_detectionSpecified {
            get {
                return this.mp_tray_no_paper_error_detectionFieldSpecified;
            }
            set {
                this.mp_tray_no_paper_error_detectionFieldSpecified = value;
            }
        }
    }
}
