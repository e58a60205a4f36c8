namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Model data tables of device support values. No caller fixes the table id; a model without
    /// the table leaves the operator on its own names (PanelLockOp's valuesMap).
    /// </summary>
    public enum DeviceSupportID
    {
        CONSOLE_DISABLE_EX = 0x7ED0
    }
}
