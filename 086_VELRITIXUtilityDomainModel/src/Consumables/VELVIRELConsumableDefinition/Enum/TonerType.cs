namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum;

public enum TonerType
{
    /// <summary>
    /// The implicit numbers run 0 to 4; inserting a member shifts every later value.
    /// </summary>
    TONER_CONTAINER_CYAN = 0,
    TONER_CONTAINER_MAGENTA,
    TONER_CONTAINER_YELLOW,
    TOERN_CONTAINER_BLACK,
    WASTE_TONER_BOX
}
