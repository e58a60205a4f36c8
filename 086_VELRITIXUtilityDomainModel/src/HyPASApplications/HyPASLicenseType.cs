namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <remarks>
    /// The device either returns various combos of these values or none at all
    /// </remarks>
    public enum HyPASLicenseType
    {
        /// <summary>
        /// The device may report several of these or none, so one value alone cannot show the full
        /// license state.
        /// </summary>
        NotUsed,
        Trial,
        Official,
        Unknown,
        // Members the callers use.
        COMPLETE,
        TrialNotActivated,
        UnOfficial,
        Unsupported,
        Valid,
        // Members the first-commit tests name.
        Device,
        Perpetual
    }
}
