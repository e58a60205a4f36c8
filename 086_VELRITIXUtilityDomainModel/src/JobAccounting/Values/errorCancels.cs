namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
    /// <remarks>
    /// 0 - Error output does not occur even though the currency exceeds, and can operate functions when this account is selected.
    /// 1 - When account (currency) ia selected, operations cannot be executed even when the device is in Error OFF mode.
    /// 2 - Both in Error ON and OFF modes, operating is disabled after the currency has exceeded.
    /// 3 - In errorON mode, operating is disabled after the available currency exceeds.
    /// 4 - In Error ON and Error OFF modes, operating is immediately disabled when the currency exceeds.
    /// 5 - When the Error ON mode is selected, operating is immediately disabled when the currency exceeds.
    /// </remarks>
    public enum errorCancels
    {
        /// <summary>
        /// Even values have Illegal_OFF and odd values Illegal_ON. Each pair from 0 upward shares
        /// one exceeded behaviour: off, subsequently, then immediately.
        /// </summary>
        Illegal_OFF_Exceeded_OFF = 0,
        Illegal_ON_Exceeded_OFF_MFPAlert = 1,
        Illegal_OFF_Exceeded_Subsequently = 2,
        Illegal_ON_Exceeded_Subsequently = 3,
        Illegal_OFF_Exceeded_Immediately = 4,
        Illegal_ON_Exceeded_Immediately = 5,
        /// <summary>
        /// Unknown is -1, outside the 0 to 5 range.
        /// </summary>
        Unknown = -1,
        // Members the callers use.
        All = 6,
        CancelAccount = 7,
        CancelAccountWarning = 8,
        CancelCancel = 9,
        CancelCancelWarning = 10,
        CancelImmediately = 11,
        CancelImmediatelyWarning = 12,
        Copy = 13,
        CopyOrPrint = 14,
        Invalid = 15,
        LimitSizePrint = 16,
        MagnificationRate = 17,
        NotCancel = 18,
        OFF = 19,
        Other = 20,
        Specific = 21,
        SpecificOrAll = 22
    }
}
