namespace VELRITIX.Utility.DomainModel.DeviceList.Deprecated
{
    /// <summary>
    /// The columns the legacy device search accepts; AllColumns stands for all the others.
    /// No stored data fixes the numbers; they were chosen in sequence.
    /// </summary>
    public enum SearchColumnTypes
    {
        AllColumns = 0,
        AssetNumber = 1,
        Description = 2,
        Hostname = 3,
        IPAddress = 4,
        Location = 5,
        Modelname = 6,
        SerialNumber = 7,
        Tags = 8,
        SystemFirmware = 9,
        EngineFirmware = 10,
        ScannerFirmware = 11,
        PanelFirmware = 12
    }
}
