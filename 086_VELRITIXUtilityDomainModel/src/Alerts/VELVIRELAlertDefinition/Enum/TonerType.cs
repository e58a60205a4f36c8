/*
 * Toner kinds valued 0 to 4 in declaration order: TONER_CONTAINER_CYAN 0 through WASTE_TONER_BOX
 * 4.
 */
namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.Enum
{
    public enum TonerType
    {
        #region Enumeration Members

        TONER_CONTAINER_CYAN = 0,
        TONER_CONTAINER_MAGENTA,
        TONER_CONTAINER_YELLOW,
        TOERN_CONTAINER_BLACK,
        WASTE_TONER_BOX

        #endregion
    }
}
