/*
 * Carries two integer widths, border and gutter, serialized as elements in the panel_setting
 * namespace. BORDER_ERASE_SIZE_ENTRY.Item holds this type under the element name book.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class BORDER_ERASE_BOOK_ENTRY
    {

        /// <summary>
        /// An int defaults to 0 and is never checked here, so negative values are serialized
        /// unchanged.
        /// </summary>
        private int borderField;

        private int gutterField;

        /// <remarks/>
        public int border
        {
            get
            {
                return this.borderField;
            }
            set
            {
                this.borderField = value;
            }
        }

        /// <remarks/>
        public int gutter
        {
            get
            {
                return this.gutterField;
            }
            set
            {
                this.gutterField = value;
            }
        }
    }
}
