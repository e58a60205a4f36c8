/*
 * Names five toner containers, numbered 0 to 4, and gives each value three names; for example, 3
 * is TOERN_CONTAINER_BLACK, Black and TonerTypeBk.
 */
namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum;

public enum TonerType
{
    TONER_CONTAINER_CYAN = 0,
    TONER_CONTAINER_MAGENTA,
    TONER_CONTAINER_YELLOW,
    TOERN_CONTAINER_BLACK,
    WASTE_TONER_BOX,

    // Names the callers use for the same five values.
    Cyan = TONER_CONTAINER_CYAN,
    Magenta = TONER_CONTAINER_MAGENTA,
    Yellow = TONER_CONTAINER_YELLOW,
    Black = TOERN_CONTAINER_BLACK,
    Waste = WASTE_TONER_BOX,
    TonerTypeC = TONER_CONTAINER_CYAN,
    TonerTypeM = TONER_CONTAINER_MAGENTA,
    TonerTypeY = TONER_CONTAINER_YELLOW,
    TonerTypeBk = TOERN_CONTAINER_BLACK,
    TonerTypeWst = WASTE_TONER_BOX
}
