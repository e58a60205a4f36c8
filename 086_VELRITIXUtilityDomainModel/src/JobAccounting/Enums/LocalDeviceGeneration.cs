namespace VELRITIX.Utility.DomainModel.JobAccounting.Enums
{
    /// <summary>
    /// Unknown is 0. The Printer and MFP variants of a generation have adjacent numbers.
    /// </summary>
    public enum LocalDeviceGeneration
    {
        Unknown = 0,
        SF_Printer = 1,
        SF_MFP = 2,
        WC1 = 3,
        WC2 = 4,
        WC3_Printer = 5,
        WC3_MFP = 6,
        GDI3 = 7,
        WC4_Printer = 8,
        WC4_MFP = 9
    }
}
