namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum;

public enum TonerExistType
{
    /// <summary>
    /// 0 is the default, so an uninitialized value reads as no toner present.
    /// </summary>
    NON_EXISTENCE = 0,
    EXISTENCE,
    // Names the callers use for the same two values.
    None = NON_EXISTENCE,
    ExistTypeNone = NON_EXISTENCE,
    Exist = EXISTENCE,
    ExistTypeExist = EXISTENCE
}
