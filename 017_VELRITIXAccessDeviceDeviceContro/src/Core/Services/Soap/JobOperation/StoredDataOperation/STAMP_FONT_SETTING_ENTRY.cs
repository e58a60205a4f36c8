/*
 * Holds one stamp font configuration for the stored-data operation as a data class that
 * XmlSerializer maps to and from XML, with every setting kept in a private field behind a plain
 * property. Each value-typed setting (type, color, density, background, both position adjustments
 * and duplex alignment) has a bool XSpecified partner. XmlSerializer reads that partner to decide
 * whether to write the element, and sets it when the element is present on input. size and style
 * are a string and an array, so they need no partner and are left out when null.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    /// <summary>
    /// The XmlType namespace decides which schema namespace the serializer expects for this type,
    /// so it has to stay equal to the stored_data_operation namespace that the other types in this
    /// folder use.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    public class STAMP_FONT_SETTING_ENTRY
    {

        /// <summary>
        /// A null size writes no size element, because a string has no Specified flag to suppress
        /// it.
        /// </summary>
        private string sizeField;

        /// <summary>
        /// Because of the XmlElement("style") attribute, the array is written as repeated sibling
        /// style elements with no wrapper element. A null or empty array writes none.
        /// </summary>
        private STAMP_FONT_STYLE_TYPE[] styleField;

        private STAMP_FONT_TYPE typeField;

        /// <summary>
        /// This flag starts false, so a new instance writes no type element, even though typeField
        /// already holds the enum's default value.
        /// </summary>
        private bool typeFieldSpecified;

        private STAMP_FONT_COLOR_TYPE colorField;

        private bool colorFieldSpecified;

        /// <summary>
        /// The value and its flag must be set together. For example, density = 3 with
        /// densitySpecified still false writes nothing, while setting both writes a density element
        /// with 3.
        /// </summary>
        private int densityField;

        private bool densityFieldSpecified;

        private STAMP_BACKGROUND_TYPE backgroundField;

        private bool backgroundFieldSpecified;

        /// <summary>
        /// A value of 0 cannot be told apart from "never set" except through
        /// position_adjustment_left_rightFieldSpecified, so callers must check the flag before
        /// trusting the value.
        /// </summary>
        private int position_adjustment_left_rightField;

        private bool position_adjustment_left_rightFieldSpecified;

        /// <summary>
        /// This follows the same rule as the left/right adjustment: the value is only meaningful
        /// when its Specified flag is true.
        /// </summary>
        private int position_adjustment_top_bottomField;

        private bool position_adjustment_top_bottomFieldSpecified;

        private ON_OFF_TYPE duplex_position_alignmentField;

        /// <summary>
        /// If this stays false, duplex_position_alignment is left out of the XML whatever its
        /// value.
        /// </summary>
        private bool duplex_position_alignmentFieldSpecified;

        /// <remarks/>
        public string size
        {
            get
            {
                return this.sizeField;
            }
            set
            {
                this.sizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("style")]
        public STAMP_FONT_STYLE_TYPE[] style
        {
            get
            {
                return this.styleField;
            }
            set
            {
                this.styleField = value;
            }
        }

        /// <remarks/>
        public STAMP_FONT_TYPE type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified
        {
            get
            {
                return this.typeFieldSpecified;
            }
            // Clearing this flag after a read makes the next write drop type, even though the
            // property still holds the value that was received.
            set
            {
                this.typeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public STAMP_FONT_COLOR_TYPE color
        {
            get
            {
                return this.colorField;
            }
            set
            {
                this.colorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool colorSpecified
        {
            get
            {
                return this.colorFieldSpecified;
            }
            set
            {
                this.colorFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int density
        {
            get
            {
                return this.densityField;
            }
            set
            {
                this.densityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool densitySpecified
        {
            get
            {
                return this.densityFieldSpecified;
            }
            set
            {
                this.densityFieldSpecified = value;
            }
        }

        /// <remarks/>
        public STAMP_BACKGROUND_TYPE background
        {
            get
            {
                return this.backgroundField;
            }
            set
            {
                this.backgroundField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backgroundSpecified
        {
            get
            {
                return this.backgroundFieldSpecified;
            }
            set
            {
                this.backgroundFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int position_adjustment_left_right
        {
            get
            {
                return this.position_adjustment_left_rightField;
            }
            set
            {
                this.position_adjustment_left_rightField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool position_adjustment_left_rightSpecified
        {
            get
            {
                return this.position_adjustment_left_rightFieldSpecified;
            }
            set
            {
                this.position_adjustment_left_rightFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int position_adjustment_top_bottom
        {
            get
            {
                return this.position_adjustment_top_bottomField;
            }
            set
            {
                this.position_adjustment_top_bottomField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool position_adjustment_top_bottomSpecified
        {
            get
            {
                return this.position_adjustment_top_bottomFieldSpecified;
            }
            set
            {
                this.position_adjustment_top_bottomFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE duplex_position_alignment
        {
            get
            {
                return this.duplex_position_alignmentField;
            }
            set
            {
                this.duplex_position_alignmentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool duplex_position_alignmentSpecified
        {
            get
            {
                return this.duplex_position_alignmentFieldSpecified;
            }
            set
            {
                this.duplex_position_alignmentFieldSpecified = value;
            }
        }
    }
}
