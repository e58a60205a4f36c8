/*
 * Carries a request for customized operation panel settings: an untyped Information payload and a
 * PANEL_SETTING_ADAPTER_ENTRY_TYPE value, each exposed through a plain get/set property over a
 * backing field.
 */
namespace VELRITIX.AccessDevice.DeviceController.SOAP.SoapAdapters
{
    public sealed class get_customize_operation_panel_settingsRequest
    {
        #region Fields

        private object informationField;

        private PANEL_SETTING_ADAPTER_ENTRY_TYPE typeField;
        
        #endregion

        #region Properties

        public object Information {
            get { return this.informationField; }
            set { this.informationField = value; }
        }

        public PANEL_SETTING_ADAPTER_ENTRY_TYPE type {
            get { return typeField; }
            set { typeField = value; }
        }
        #endregion
    }
}
