namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit
{
    /// <summary>
    /// Default picks MAX or MIN depending on whether the device is GDI, so its result is not fixed
    /// without knowing the device kind.
    /// </summary>
    public enum MergePreference
    {
        /// <summary>
        /// MAX value for non-GDI devices, MIN value for GDI
        /// </summary>
        Default = 0,

        /// <summary>
        /// Full overwrite
        /// </summary>
        FullOverwrite = 1,

        /// <summary>
        /// Smart merge
        /// </summary>
        SmartMerge = 2,
        // Members the callers use.
        // The submit's preference (026's AppendToCurrent: the device keeps its data) is the merge
        // 094's user and network group workers run as DefaultMerge: both are Default (they had
        // numbers of their own, so no worker ran a submit).
        AppendToCurrent = Default,
        DefaultMerge = Default,
        // The full overwrite (026's import: FullyReplace) is the one 094's user and network group
        // workers run as FullOverwriteMerge and its simple login key worker as Overwrite.
        FullOverwriteMerge = FullOverwrite,
        FullyReplace = FullOverwrite,
        Merge = 7,
        Overwrite = FullOverwrite,
        ReplacementDefaultMerge = 9,
        TemplateOnly = 10
    }
}
