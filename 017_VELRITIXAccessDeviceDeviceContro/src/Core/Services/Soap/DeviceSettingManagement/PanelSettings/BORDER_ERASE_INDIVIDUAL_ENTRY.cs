/*
 * Holds four integer widths, one for each page edge, serialized in the panel_setting namespace.
 * BORDER_ERASE_SIZE_ENTRY.Item carries this type under the element name individual. The properties
 * only store and return their fields, so no rule linking the edges is enforced.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class BORDER_ERASE_INDIVIDUAL_ENTRY
    {

        /// <summary>
        /// Each edge is a value-type int, so a missing element deserializes as 0. A 0 is still
        /// written out, because there is no Specified flag to suppress it.
        /// </summary>
        private int topField;

        private int bottomField;

        private int leftField;

        private int rightField;

        /// <remarks/>
        public int top
        {
            get
            {
                return this.topField;
            }
            set
            {
                this.topField = value;
            }
        }

        /// <remarks/>
        public int bottom
        {
            get
            {
                return this.bottomField;
            }
            set
            {
                this.bottomField = value;
            }
        }

        /// <remarks/>
        public int left
        {
            get
            {
                return this.leftField;
            }
            set
            {
                this.leftField = value;
            }
        }

        /// <remarks/>
        public int right
        {
            get
            {
                return this.rightField;
            }
            set
            {
                this.rightField = value;
            }
        }
    }
}
