/*
 * Event kinds with implicit values from TONER_REPLACED_K = 0 to ErrorYellowTonerToEmpty = 16,
 * assigned in declaration order, so inserting or reordering a member renumbers every member after
 * it.
 */
namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.Enum
{
    /// <summary>
    ///     Denotes event type value.
    /// </summary>
    public enum EventType
    {
        #region Enumeration Members

        TONER_REPLACED_K,
        TONER_REPLACED_C,
        TONER_REPLACED_M,
        TONER_REPLACED_Y,
        TONER_UNKNOWN_K,
        TONER_UNKNOWN_C,
        TONER_UNKNOWN_M,
        TONER_UNKNOWN_Y,
        MAINTENANCE_KIT_REPLACED_A,
        MAINTENANCE_KIT_REPLACED_B,
        MAINTENANCE_KIT_REPLACED_C,
        MAINTENANCE_KIT_REPLACED_D,
        MAINTENANCE_KIT_REPLACED_E,
        // Members the callers use.
        ErrorBlackTonerToEmpty,
        /// <summary>
        /// Unlike the second names in the other enums here, the four Error members take new values,
        /// 13 to 16.
        /// </summary>
        ErrorCyanTonerToEmpty,
        ErrorMagentaTonerToEmpty,
        ErrorYellowTonerToEmpty

        #endregion
    }
}
