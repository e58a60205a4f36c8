namespace VELRITIX.Service.Reports.Services
{
    /// <summary>
    /// The ids of the built-in reports (1 to 4, the keys ReportNamesLocalizationStrategy gives them).
    /// </summary>
    internal enum PredefinedReportsEnum
    {
        DeviceCounters = 1,
        DeviceProperties = 2,
        ErrorCounts = 3,
        Consumables = 4
    }
}
