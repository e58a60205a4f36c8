namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class XY_ZOOM_ENTRY
    {
        private int x_zoomField;
        private bool x_zoomFieldSpecified;
        private int y_zoomField;
        private bool y_zoomFieldSpecified;
        public int x_zoom
        {
            get
            {
                return this.x_zoomField;
            }
            set
            {
                this.x_zoomField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool x_zoomSpecified
        {
            get
            {
                return this.x_zoomFieldSpecified;
            }
            set
            {
                this.x_zoomFieldSpecified = value;
            }
        }
        public int y_zoom
        {
            get
            {
                return this.y_zoomField;
            }
            set
            {
                this.y_zoomField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool y_zoomSpecified
        {
            get
            {
                return this.y_zoomFieldSpecified;
            }
            set
            {
                this.y_zoomFieldSpecified = value;
            }
        }
    }
}
