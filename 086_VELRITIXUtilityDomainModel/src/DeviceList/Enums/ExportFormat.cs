namespace VELRITIX.Utility.DomainModel.DeviceList.Enums
{
    /// <summary>
    /// File format of a device list export.
    /// </summary>
    public enum ExportFormat
    {
        Csv = 0,
        XML = 1,
        Custom = 2,
        /// <summary>Same value as Csv.</summary>
        CSV = Csv
    }
}
