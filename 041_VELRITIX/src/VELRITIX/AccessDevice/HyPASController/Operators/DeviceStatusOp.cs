/*
 * Reads three SNMP values from a device and reduces them to one status string. The
 * detected-error-state bit mask, read in hex, takes precedence. Only when it is 0 or -1 are the
 * device status and then the printer status consulted, with Ready as the default.
 */
using System.Collections.Generic;
using BaseOperator = VELRITIX.AccessDevice.OptionalFunctionsController.Snmp.BaseOperator;

namespace VELRITIX.AccessDevice.HyPASController.Operators
{
	internal class DeviceStatusOp : BaseOperator
	{
		internal const string STATUS_PAPER_JAM = "Paper Jam";

		internal const string STATUS_COVER_OPEN = "Cover Open";

		internal const string STATUS_ADD_TONER = "Add Toner";

		internal const string STATUS_ADD_PAPER = "Add Paper";

		internal const string STATUS_OFFLINE = "Offline";

		internal const string STATUS_NEEDS_ATTENTION = "Needs Attention";

		internal const string STATUS_LOW_TONER = "Low Toner";

		internal const string STATUS_LOW_PAPER = "Low Paper";

		internal const string STATUS_UNKNOWN = "Unknown";

		internal const string STATUS_READY = "Ready";

		internal const string STATUS_PRINTING = "Printing";

		internal const string STATUS_NOT_CONNECTED = "Not Connected";

		public DeviceStatusOp(IDictionary<string, string> mibDictionary)
			: base(mibDictionary)
		{
		}

		public string GetStatus()
		{
			int intValue = SendGetNextIntMessageHEX(PRINTER_DETECTED_ERROR_STATE);
			int intValue2 = SendGetNextIntMessage(PRINTER_STATUS);
			int intValue3 = SendGetNextIntMessage(DEVICE_STATUS);
			// The sbyte cast wraps values above 127, so 200 becomes -56 and can never equal 4.
			return GetStatusString(intValue, (sbyte)intValue2, intValue3);
		}

		private static string GetStatusString(int detectedErrorState, sbyte printerStatus, int deviceStatus)
		{
			string result = string.Empty;
			// Both 0 and -1 mean no error bits. Any other value takes the first set bit in this
			// order, so 0x0C (bits 4 and 8 both set) reports Paper Jam.
			if (detectedErrorState != -1 && detectedErrorState != 0)
			{
				if ((detectedErrorState & 4) > 0)
				{
					result = "Paper Jam";
				}
				else if ((detectedErrorState & 8) > 0)
				{
					result = "Cover Open";
				}
				else if ((detectedErrorState & 0x10) > 0)
				{
					result = "Add Toner";
				}
				else if ((detectedErrorState & 0x40) > 0)
				{
					result = "Add Paper";
				}
				else if ((detectedErrorState & 1) > 0)
				{
					// Bit 1 ranks below the supply bits but above low toner, so 0x21 reports Needs
					// Attention.
					result = "Needs Attention";
				}
				else if ((detectedErrorState & 0x20) > 0)
				{
					result = "Low Toner";
				}
				else if ((detectedErrorState & 0x80) > 0)
				{
					result = "Low Paper";
				}
				else if ((detectedErrorState & 2) > 0)
				{
					result = "Offline";
				}
				else
				{
					// This is reached only when none of the listed bits is set, for example 0x100.
					result = "Needs Attention";
				}
			}
			else if (deviceStatus == 5)
			{
				// A device status of 5 outranks the printer status, but only when no error bits
				// are set.
				result = "Needs Attention";
			}
			else if (printerStatus == 4)
			{
				// Every printer status other than 4, including negatives produced by the cast,
				// falls through to Ready.
				result = "Printing";
			}
			else
			{
				result = "Ready";
			}
			return result;
		}
	}
}
