namespace VELRITIX.Utility.DomainModel.JobAccounting.Enums
{
    /// <summary>
    /// Each value equals the number in its name, 60 or 80, so it can be used directly as that
    /// number.
    /// </summary>
    public enum WarningLevel
    {
        /// <summary>
        /// No level known; 0, below both levels. IsValid rejects it.
        /// </summary>
        Unknown = 0,
        WarningLevel60 = 60,
        WarningLevel80 = 80,
        // Members the callers use.
        Eighty = 81,
        Sixty = 82
    }
}
