namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.Enum
{
    /// <summary>
    ///     Denotes alert optional information type value.
    /// </summary>
    public enum AlertOptionalInformationType
    {
        #region Enumeration Members

        /// <summary>
        ///     Denotes jam factor type i.e. Paperroute, Replacing, Removing, etc.
        /// </summary>
        JAM_FACTOR = 0,

        /// <summary>
        ///     Denotes jam feeder position.
        /// </summary>
        JAM_FEEDER,

        /// <summary>
        ///     Denotes jam tray position.
        /// </summary>
        JAM_TRAY,

        /// <summary>
        ///     Denotes jam paper type i.e. heavy, plain, glossy, thin, etc.
        /// </summary>
        JAM_PAPER_TYPE,

        /// <summary>
        ///     Denotes jam paper size.
        /// </summary>
        JAM_PAPER_SIZE,

        /// <summary>
        ///     Denotes jam paper face i.e. approved, landscape.
        /// </summary>
        JAM_PAPER_FACE

        #endregion
    }
}
