namespace OBROVIK.Utility.DomainModel.HyPASApplications
{
    public enum HyPASProgramType
    {
        /// <summary>
        /// Unknown is 0 and is therefore the default.
        /// </summary>
        Unknown,
        UserInitiated,
        Resident,
        // Members the callers use.
        Flash,
        Javascript,
        None,
        // Members the first-commit tests name.
        Operating
    }
}
