namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition;

/// <summary>
/// A consumable other than toner that is posted with a device's consumables. No caller reads or
/// sets a member of it, so none is declared here.
/// </summary>
public class GeneralConsumable
{
}
