namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum;

public enum WasteTonerStatusType
{
	/// <summary>
	/// The implicit numbers run 0 to 2, so the values sort from least to most full.
	/// </summary>
	NORMAL = 0,
	NEAR_FULL,
	FULL,
	// Members the callers use.
	WasteTonerStatusTypeNormal = 3,
	WasteTonerStatusTypeOver = 4,
	WasteTonerStatusTypeUnknown = 5
}
