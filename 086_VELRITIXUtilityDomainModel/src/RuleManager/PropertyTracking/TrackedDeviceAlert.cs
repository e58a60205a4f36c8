using System;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking
{
	/// <summary>
	/// Each member is a single bit in a long, so several alerts combine in one value; keep new
	/// members to unused powers of two.
	/// </summary>
	[Flags]
	public enum TrackedDeviceAlert : long
	{
		None = 0x0,
		PaperJam = 0x1,
		CoverOpen = 0x2,
		TonerLow = 0x4,
		TonerEmpty = 0x8,
		PaperLow = 0x10,
		NoPaper = 0x20,
		WasteTonerBoxAlmostFull = 0x40,
		WasteTonerBoxFull = 0x80,
		CallForService = 0x100,
		TimeForMaintance = 0x200,
		Offline = 0x400,
		NotConnected = 0x800,
		NeedsAttention = 0x1000,
		AddToner = 0x2000,
		AddPaper = 0x4000,
		Ready = 0x8000,
		Printing = 0x10000,
		DeepSleep = 0x20000,
		Upgrading = 0x40000,
		Configuring = 0x80000,
		AnyError = 0x100000,
	}
}
