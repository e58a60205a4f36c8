/*
 * Names the panel setting entry kinds; ALL has value 2, after the two specific ones.
 */
namespace VELRITIX.AccessDevice.DeviceController.SOAP.SoapAdapters
{
    public enum PANEL_SETTING_ADAPTER_ENTRY_TYPE
    {
        CustomizeOperationPanel,

        MessageBoard,

        ALL,
    }
}
