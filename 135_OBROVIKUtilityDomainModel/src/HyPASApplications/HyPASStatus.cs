namespace OBROVIK.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Possible statuses of a HyPAS application.
    /// </summary>
    public enum HyPASStatus
    {
        /// <summary>
        /// NotActivated is 0 and is therefore the default.
        /// </summary>
        NotActivated,
        Activated,
        TrialMode,
        // Members the callers use.
        Disabled,
        Enable,
        Enabled,
        Uninstalled,
        // Members the first-commit tests name.
        Processing
    }
}
