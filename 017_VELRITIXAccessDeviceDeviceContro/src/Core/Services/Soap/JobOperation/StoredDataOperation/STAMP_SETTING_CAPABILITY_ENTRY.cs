/*
 * Describes which stamp settings the device can accept in the stored-data operation, as an
 * XmlSerializer data class. Each enum-valued setting is an array of allowed values, and the other
 * settings are nested capability objects. STAMP_SETTING_ENTRY carries one chosen value per
 * setting, and these arrays list the options that value can take. All members are reference types,
 * so a null member is simply left out and no Specified flags are needed.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    public class STAMP_SETTING_CAPABILITY_ENTRY
    {

        /// <summary>
        /// Each allowed mode appears as its own repeated mode element. A null array means no mode
        /// element, which is different from a list that has entries.
        /// </summary>
        private ON_OFF_TYPE[] modeField;

        /// <summary>
        /// This is a nested object serialized as one stamp_characters element, and it is omitted
        /// when null.
        /// </summary>
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY stamp_charactersField;

        private STAMP_POSITION_TYPE[] stamp_positionField;

        /// <summary>
        /// This nests the full font capability tree, so its size, style, type and color lists are
        /// found here rather than on this class.
        /// </summary>
        private STAMP_FONT_SETTING_CAPABILITY_ENTRY font_settingField;

        private STAMP_ADDITIONAL_MODE_TYPE[] stamp_additional_modeField;

        private STAMP_ORNAMENTAL_STRING_TYPE[] ornamental_stringField;

        /// <summary>
        /// Unlike STAMP_SETTING_ENTRY's int rotation_angle, this is a nested object, and null
        /// leaves the element out.
        /// </summary>
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY rotation_angleField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("mode")]
        public ON_OFF_TYPE[] mode {
            get {
                return this.modeField;
            }
            // The setter stores the caller's array reference, so changing that array afterwards
            // also changes what this object will serialize.
            set {
                this.modeField = value;
            }
        }

        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY stamp_characters {
            get {
                return this.stamp_charactersField;
            }
            set {
                this.stamp_charactersField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("stamp_position")]
        public STAMP_POSITION_TYPE[] stamp_position {
            get {
                return this.stamp_positionField;
            }
            set {
                this.stamp_positionField = value;
            }
        }

        /// <remarks/>
        public STAMP_FONT_SETTING_CAPABILITY_ENTRY font_setting {
            get {
                return this.font_settingField;
            }
            set {
                this.font_settingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("stamp_additional_mode")]
        public STAMP_ADDITIONAL_MODE_TYPE[] stamp_additional_mode {
            get {
                return this.stamp_additional_modeField;
            }
            set {
                this.stamp_additional_modeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ornamental_string")]
        public STAMP_ORNAMENTAL_STRING_TYPE[] ornamental_string {
            get {
                return this.ornamental_stringField;
            }
            set {
                this.ornamental_stringField = value;
            }
        }

        /// <remarks/>
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY rotation_angle {
            get {
                return this.rotation_angleField;
            }
            set {
                this.rotation_angleField = value;
            }
        }
    }
}
