/*
 * Wraps a choice among three element forms in one object property: book maps to
 * BORDER_ERASE_BOOK_ENTRY, individual to BORDER_ERASE_INDIVIDUAL_ENTRY, and sheet to a bare int.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class BORDER_ERASE_SIZE_ENTRY
    {

        /// <summary>
        /// Assign only one of those three types. XmlSerializer picks the element name from the
        /// runtime type and throws on any other type.
        /// </summary>
        private object itemField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("book", typeof(BORDER_ERASE_BOOK_ENTRY))]
        [System.Xml.Serialization.XmlElementAttribute("individual", typeof(BORDER_ERASE_INDIVIDUAL_ENTRY))]
        [System.Xml.Serialization.XmlElementAttribute("sheet", typeof(int))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }
}
