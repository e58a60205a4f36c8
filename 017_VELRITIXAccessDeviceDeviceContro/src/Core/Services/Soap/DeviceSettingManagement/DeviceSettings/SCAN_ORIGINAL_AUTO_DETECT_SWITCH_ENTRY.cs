namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class SCAN_ORIGINAL_AUTO_DETECT_SWITCH_ENTRY
    {
        private ON_OFF_TYPE _11_x_15Field;

        public ON_OFF_TYPE _11_x_15 {
            get {
                return this._11_x_15Field;
            }
            set {
                this._11_x_15Field = value;
            }
        }

        private bool _11_x_15FieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool _11_x_15Specified {
            get {
                return this._11_x_15FieldSpecified;
            }
            set {
                this._11_x_15FieldSpecified = value;
            }
        }

        private ON_OFF_TYPE folioField;

        public ON_OFF_TYPE folio {
            get {
                return this.folioField;
            }
            set {
                this.folioField = value;
            }
        }

        private bool folioFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool folioSpecified {
            get {
                return this.folioFieldSpecified;
            }
            set {
                this.folioFieldSpecified = value;
            }
        }

        private A6_HAGAKI_TYPE a6_hagakiField;

        public A6_HAGAKI_TYPE a6_hagaki {
            get {
                return this.a6_hagakiField;
            }
            set {
                this.a6_hagakiField = value;
            }
        }

        private bool a6_hagakiFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool a6_hagakiSpecified {
            get {
                return this.a6_hagakiFieldSpecified;
            }
            set {
                this.a6_hagakiFieldSpecified = value;
            }
        }

        private LEGAL_OFICIO2_216_X_340_TYPE legal_oficio2_216_x_340Field;

        public LEGAL_OFICIO2_216_X_340_TYPE legal_oficio2_216_x_340 {
            get {
                return this.legal_oficio2_216_x_340Field;
            }
            set {
                this.legal_oficio2_216_x_340Field = value;
            }
        }

        private bool legal_oficio2_216_x_340FieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool legal_oficio2_216_x_340Specified {
            get {
                return this.legal_oficio2_216_x_340FieldSpecified;
            }
            set {
                this.legal_oficio2_216_x_340FieldSpecified = value;
            }
        }
    }
}
