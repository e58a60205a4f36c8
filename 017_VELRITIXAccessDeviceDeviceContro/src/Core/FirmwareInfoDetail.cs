namespace VELRITIX.AccessDevice.DeviceController.Core
{
    /// <summary>
    /// Application type codes of kmFirmwareInfoDetailType (the FWTYPE_ codes of FirmwareInfoDetailOp).
    /// </summary>
    public enum FirmwareInfoDetail
    {
        EXSP = 2,
        CMN = 3,
        CPY = 6,
        SFAX = 10,
        AUTH = 12
    }
}
