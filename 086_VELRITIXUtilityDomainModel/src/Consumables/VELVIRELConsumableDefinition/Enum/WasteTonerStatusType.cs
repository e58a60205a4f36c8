namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum;

public enum WasteTonerStatusType
{
	/// <summary>
	/// The implicit numbers run 0 to 2, so the values sort from least to most full.
	/// </summary>
	NORMAL = 0,
	NEAR_FULL,
	FULL,
	// Members the callers use: Unknown is a value of its own; Normal and Over (full) are the
	// callers' names for NORMAL and FULL.
	WasteTonerStatusTypeUnknown = 3,
	WasteTonerStatusTypeNormal = NORMAL,
	WasteTonerStatusTypeOver = FULL
}
