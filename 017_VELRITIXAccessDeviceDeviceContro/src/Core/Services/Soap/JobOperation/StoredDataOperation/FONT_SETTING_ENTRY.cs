namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    public class FONT_SETTING_ENTRY
    {

        private FONT_SIZE_TYPE sizeField;

        private bool sizeFieldSpecified;

        private FONT_STYLE_TYPE[] styleField;

        private FONT_TYPE typeField;

        private bool typeFieldSpecified;

        private FONT_COLOR_TYPE colorField;

        private bool colorFieldSpecified;

        private int densityField;

        private bool densityFieldSpecified;

        private FONT_BACKGROUND_TYPE backgroundField;

        private bool backgroundFieldSpecified;

        private int position_adjustment_left_rightField;

        private bool position_adjustment_left_rightFieldSpecified;

        private int position_adjustment_top_bottomField;

        private bool position_adjustment_top_bottomFieldSpecified;

        private ON_OFF_TYPE duplex_position_alignmentField;

        private bool duplex_position_alignmentFieldSpecified;

        public FONT_SIZE_TYPE size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sizeSpecified {
            get {
                return this.sizeFieldSpecified;
            }
            set {
                this.sizeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("style")]
        public FONT_STYLE_TYPE[] style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }

        public FONT_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }

        public FONT_COLOR_TYPE color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool colorSpecified {
            get {
                return this.colorFieldSpecified;
            }
            set {
                this.colorFieldSpecified = value;
            }
        }

        public int density {
            get {
                return this.densityField;
            }
            set {
                this.densityField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool densitySpecified {
            get {
                return this.densityFieldSpecified;
            }
            set {
                this.densityFieldSpecified = value;
            }
        }

        public FONT_BACKGROUND_TYPE background {
            get {
                return this.backgroundField;
            }
            set {
                this.backgroundField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backgroundSpecified {
            get {
                return this.backgroundFieldSpecified;
            }
            set {
                this.backgroundFieldSpecified = value;
            }
        }

        public int position_adjustment_left_right {
            get {
                return this.position_adjustment_left_rightField;
            }
            set {
                this.position_adjustment_left_rightField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool position_adjustment_left_rightSpecified {
            get {
                return this.position_adjustment_left_rightFieldSpecified;
            }
            set {
                this.position_adjustment_left_rightFieldSpecified = value;
            }
        }

        public int position_adjustment_top_bottom {
            get {
                return this.position_adjustment_top_bottomField;
            }
            set {
                this.position_adjustment_top_bottomField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool position_adjustment_top_bottomSpecified {
            get {
                return this.position_adjustment_top_bottomFieldSpecified;
            }
            set {
                this.position_adjustment_top_bottomFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE duplex_position_alignment {
            get {
                return this.duplex_position_alignmentField;
            }
            set {
                this.duplex_position_alignmentField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool duplex_position_alignmentSpecified {
            get {
                return this.duplex_position_alignmentFieldSpecified;
            }
            set {
                this.duplex_position_alignmentFieldSpecified = value;
            }
        }
    }
}
