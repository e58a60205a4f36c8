/*
 * Computes the print speed from two KGETOBJ replies. The first reply gives a unit code and the
 * second a raw speed, which integer division scales to a per-minute figure.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class PrintSpeedOp : BaseOperator {
		private const int UNIT_TENTHOUSAND_OF_INCHES = 3;
		private const int UNIT_IMPRESSIONS = 7;
		private const int UNIT_SHEETS = 8;

		public override string GetCommand(string initResponse) {
			return "@PJL KGETOBJ OBJ=\"#1.3.6.1.2.1.43.13.4.1.2.1.1\"" + COMMANDS_SEPARATOR + 
				"@PJL KGETOBJ OBJ=\"#1.3.6.1.2.1.43.13.4.1.4.1.1\"";
		}

		public override string GetValue(string response, int index) {
			string result = string.Empty;
			string[] responses = SeparateResponses(response);

			int oidIndex = -1;
			int sortNo = -1;
			string oIDString = string.Empty;
			string valueString = string.Empty;

			SplitResponse(responses[0], ref sortNo, ref oidIndex, ref valueString, ref oIDString);
			int PjlUnit;

			// A unit that cannot be parsed is logged and treated as impressions, so the speed is
			// then divided by 60.
			try {
				PjlUnit = int.Parse(valueString);
			} catch (System.Exception ex) {
				Log.Debug("Cannot parse unit value", ex);
				PjlUnit = UNIT_IMPRESSIONS;
			}

			// Only the three named units pass; any other code throws before the speed is read.
			switch (PjlUnit) {
			case UNIT_TENTHOUSAND_OF_INCHES:
			case UNIT_SHEETS:
			case UNIT_IMPRESSIONS:
				break;
			default:
				throw new CommandCodecException("Unexpected response from device.");
			}

			// This reads the second reply, so a response with only one part fails here.
			SplitResponse(responses[1], ref sortNo, ref oidIndex, ref valueString, ref oIDString);
			int speed = int.Parse(valueString);

			// Ten-thousandths of inches are divided by 7,500,000 and the other units by 60, with
			// truncation: 150000000 gives 20, and 1800 gives 30.
			if (PjlUnit == UNIT_TENTHOUSAND_OF_INCHES) {
				// ppm
				speed /=  7500000;
			} else {
				// cpm
				speed /= 60;
			}

			ClearError();
			return speed.ToString();
		}
	}
}
