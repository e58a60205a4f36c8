namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum;

public enum TonerExistType
{
    /// <summary>
    /// 0 is the default, so an uninitialized value reads as no toner present.
    /// </summary>
    NON_EXISTENCE = 0,
    EXISTENCE,
    // Members the callers use.
    Exist = 2,
    ExistTypeExist = 3,
    ExistTypeNone = 4,
    None = 5
}
