namespace VELRITIX.Utility.DomainModel.JobAccounting.Enums
{
    /// <summary>
    /// Field ids of the job accounting values of a device, the keys of the values sent to the UI.
    /// No stored data fixes the numbers; they were chosen in sequence.
    /// </summary>
    public enum AccountsDevicesValuesFieldEnum
    {
        detailModelName = 1,
        detailIpAddress = 2,
        accountsNum = 3,
        counterLimitUnit = 4,
        counterLimitMax = 5,
        accountModeMain = 6,
        managementType = 7,
        modeCopy = 8,
        modePrint = 9,
        modeScan = 10,
        modeFax = 11,
        paperNameFour = 12,
        paperTypeFour = 13,
        counterError = 14,
        restrictCount = 15,
        counterStop = 16,
        jobStop = 17,
        printPermissions = 18,
        copyCounter = 19
    }
}
