/*
 * Bit flags for device alert and status states, held in a long so several combine into one value.
 */
using System;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking
{
	/// <summary>
	/// Flags combine with |; for example PaperJam | CoverOpen is 0x3.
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
		// Members the callers use.
		DeviceStatusAlertAutoCleared = 2097152,
		DeviceStatusAlertIntervening = 4194304,
		DeviceStatusAlertsOnDisplay = 8388608,
		DeviceStatusCopying = 16777216,
		DeviceStatusDeleting = 33554432,
		DeviceStatusFaxing = 67108864,
		DeviceStatusIdle = 134217728,
		DeviceStatusMaintenance = 268435456,
		DeviceStatusOff = 536870912,
		DeviceStatusPrintAndScanning = 1073741824,
		DeviceStatusPrinting = 2147483648,
		DeviceStatusReceiving = 4294967296,
		DeviceStatusScanning = 8589934592,
		DeviceStatusSending = 17179869184,
		DeviceStatusSleeping = 34359738368,
		DeviceStatusUnknown = 68719476736,
		PageCounterThresholdReached = 137438953472,
		PrinterInError = 274877906944,
		/// <summary>
		/// Undefined and Unknown equal None (0), so HasFlag on any of them is always true, and none
		/// of the three can be told apart.
		/// </summary>
		Undefined = None,
		Unknown = None
	}
}
