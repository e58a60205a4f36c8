namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// The two device indexes the template operators take: Off (0, a scalar object) and On (1, the
    /// first row, as for the printer's hrDeviceIndex). Operators of one setting pass 0 and
    /// IntegerValues.Off for the same kind of object.
    /// </summary>
    public enum IntegerValues
    {
        Off = 0,
        On = 1
    }
}
