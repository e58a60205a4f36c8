namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Logic types of the counter and network operators: the standard device MIB, the light
    /// (reduced) MIB and the OEM devices' MIBs.
    /// </summary>
    public enum eLogicType
    {
        Std = 1,
        Light = 2,
        Ricoh = 3,
        Canon = 4
    }
}
