namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.Enum
{
    /// <summary>
    ///     Denotes alert type.
    /// </summary>
    public enum AlertType
    {
        #region Enumeration Members

        /// <summary>
        ///     Error alert type i.e. paperjam, coverdoor open.
        /// </summary>
        ERROR = 2,

        /// <summary>
        ///     Warning alert indicates problem with print functionality.
        /// </summary>
        WARNING = 1,

        /// <summary>
        ///     Normal alert such as device on, device off, low power mode, job cancel, etc.
        /// </summary>
        NORMAL = 0,
        // The callers' names: a critical alert is an error alert, no error is a normal one.
        AlertCritical = ERROR,
        AlertNoError = NORMAL

        #endregion
    }
}
