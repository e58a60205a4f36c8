namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ZOOM_SETTING_ENTRY
    {
        private ZOOM_TYPE zoom_typeField;
        private bool zoom_typeFieldSpecified;
        private XY_ZOOM_ENTRY xy_zoomField;
        public ZOOM_TYPE zoom_type
        {
            get
            {
                return this.zoom_typeField;
            }
            set
            {
                this.zoom_typeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zoom_typeSpecified
        {
            get
            {
                return this.zoom_typeFieldSpecified;
            }
            set
            {
                this.zoom_typeFieldSpecified = value;
            }
        }
        public XY_ZOOM_ENTRY xy_zoom
        {
            get
            {
                return this.xy_zoomField;
            }
            set
            {
                this.xy_zoomField = value;
            }
        }
    }
}
