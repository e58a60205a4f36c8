/*
 * Turns the numeric code returned by #KM STATUS into a status label. Exact codes are matched
 * first, then prefix tests run in a fixed order, and any code left over maps to Needs Attention.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class StatusOp : BaseOperator {
		private const string DEVICE_STATUS_READY = "Ready";
		private const string DEVICE_STATUS_NEEDS_ATTENTION = "Needs Attention";
		private const string DEVICE_STATUS_OFFLINE = "Offline";
		private const string DEVICE_STATUS_PAPER_JAM = "Paper Jam";
		private const string DEVICE_STATUS_COVER_OPEN = "Cover Open";
		private const string DEVICE_STATUS_ADD_TONER = "Add Toner";
		private const string DEVICE_STATUS_LOW_TONER = "Low Toner";
		private const string DEVICE_STATUS_ADD_PAPER = "Add Paper";
		private const string DEVICE_STATUS_LOW_PAPER = "Low Paper";
		private const string DEVICE_STATUS_PRINTING = "Printing";

		public override string GetCommand(string initResponse) {
			return "#KM STATUS";
		}

		public override string GetValue(string command, int index) {
			// A non-numeric reply makes int.Parse throw before any mapping is tried.
			int commandCode = int.Parse(command);
			switch (commandCode) {
				case 10001:
				case 10003:
				case 10012:
				case 10013:
				case 17007:
				case 17008:
				case 35078:
				case 38001:
				// Exact cases win over prefixes, so 44025 is Ready even though the 44 prefix would
				// mean Cover Open.
				case 44025:
					return DEVICE_STATUS_READY;
				case 10023:
					return DEVICE_STATUS_PRINTING;
				case 10002:
				case 10005:
					return DEVICE_STATUS_OFFLINE;
				case 40022:
					return DEVICE_STATUS_PAPER_JAM;
				case 40038:
				case 46004:
				case 46005:
				case 46006:
				case 46007:
					return DEVICE_STATUS_ADD_TONER;
				case 10006:
					return DEVICE_STATUS_LOW_TONER;
				default:
					// Prefix tests read the raw string: 42001 is Paper Jam, 45100 Add Toner, 41005
					// Add Paper, 10201 Low Toner, and 45000 Needs Attention. A reply with leading
					// spaces passes int.Parse but matches no prefix.
					if (command.StartsWith("42")) {
						return DEVICE_STATUS_PAPER_JAM;
					}

					if (command.StartsWith("44")) {
						return DEVICE_STATUS_COVER_OPEN;
					}

					if (command.StartsWith("461") || command.StartsWith("451")) {
						return DEVICE_STATUS_ADD_TONER;
					}

					if (command.StartsWith("41")) {
						return DEVICE_STATUS_ADD_PAPER;
					}

					if (command.StartsWith("102")) {
						return DEVICE_STATUS_LOW_TONER;
					}

					return DEVICE_STATUS_NEEDS_ATTENTION;
			}
		}
	}
}
