namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class ORIGINAL_CONFIGURATION_ENTRY
    {

        private ORIGINAL_IMAGE_TYPE original_imageField;

        private bool original_imageFieldSpecified;

        private ORIGINAL_SIZE_TYPE original_sizeField;

        private bool original_sizeFieldSpecified;

        private ORIGINAL_ORIENTATION_TYPE original_orientationField;

        private bool original_orientationFieldSpecified;

        private CUSTOM_SIZE_ENTRY original_custom_sizeField;

        private ORIGINAL_PLACEMENT_TYPE original_placementField;

        private bool original_placementFieldSpecified;

        /// <remarks/>
        public ORIGINAL_IMAGE_TYPE original_image
        {
            get
            {
                return this.original_imageField;
            }
            set
            {
                this.original_imageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_imageSpecified
        {
            get
            {
                return this.original_imageFieldSpecified;
            }
            set
            {
                this.original_imageFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ORIGINAL_SIZE_TYPE original_size
        {
            get
            {
                return this.original_sizeField;
            }
            set
            {
                this.original_sizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_sizeSpecified
        {
            get
            {
                return this.original_sizeFieldSpecified;
            }
            set
            {
                this.original_sizeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ORIGINAL_ORIENTATION_TYPE original_orientation
        {
            get
            {
                return this.original_orientationField;
            }
            set
            {
                this.original_orientationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_orientationSpecified
        {
            get
            {
                return this.original_orientationFieldSpecified;
            }
            set
            {
                this.original_orientationFieldSpecified = value;
            }
        }

        /// <remarks/>
        public CUSTOM_SIZE_ENTRY original_custom_size
        {
            get
            {
                return this.original_custom_sizeField;
            }
            set
            {
                this.original_custom_sizeField = value;
            }
        }

        /// <remarks/>
        public ORIGINAL_PLACEMENT_TYPE original_placement
        {
            get
            {
                return this.original_placementField;
            }
            set
            {
                this.original_placementField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_placementSpecified
        {
            get
            {
                return this.original_placementFieldSpecified;
            }
            set
            {
                this.original_placementFieldSpecified = value;
            }
        }
    }
}
