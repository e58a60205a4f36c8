namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
    /// <remarks>
    /// 0 - a report does not occur and operations can be executed even when the currency exceeds.
    /// 1 - a report occurs only when the currency exceeds.
    /// 2 - a report occurs when operations are restricted.
    /// 3 - a report occurs both when operations are restricted and when the currency exceeds.
    /// </remarks>
    public enum errorReports
    {
        /// <summary>
        /// Bit 0 is Illegal and bit 1 is Exceed, so Illegal_ON_Exceed_ON = 1 + 2 = 3.
        /// </summary>
        Illegal_OFF_Exceed_OFF = 0,
        Illegal_ON_Exceed_OFF = 1,
        Illegal_OFF_Exceed_ON = 2,
        Illegal_ON_Exceed_ON = 3,
        Unknown = -1,
        // Members the callers use.
        BothReport = 4,
        Error = 5,
        Invalid = 6,
        PrintingJob = 7,
        PrintingToPrinters = 8,
        Update = 9
    }
}
