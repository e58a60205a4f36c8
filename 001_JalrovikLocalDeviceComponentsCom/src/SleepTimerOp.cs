/*
 * Reads the sleep timer by _logicType. Type 10 parses the VARIABLES reply through OldSleepTimerOp.
 * Other types read one KGETNEXTOBJ value, which type 1 multiplies by 5.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class SleepTimerOp : BaseOperator {
		public SleepTimerOp() : base() {
		}

		public override string GetCommand(string initResponse) {
			if (_logicType == 10) {
				return "@PJL INFO VARIABLES";
			}

			return "@PJL KGETNEXTOBJ OBJ=\"#1.3.6.1.4.1.1347.43.5.1.1.23\"";
		}

		public override string GetValue(string response, int index) {
			if (_logicType == 10) {
				OldSleepTimerOp oldOp = new OldSleepTimerOp();
				string value = oldOp.GetValue(response, index);
				int intValue;
				// Only a non-negative integer passes through unchanged; an input such as -1 or
				// text yields 128.
				if (!(int.TryParse(value, out intValue) && (intValue >= 0))) {
					// we are not handling error conditions, we are returning OFF
					return "128";
				}
				return value;				
			}

			string[] responses = SeparateResponses(response);
			if (responses.Length < 1) {
				throw new UnexpectedResponseException(CleanUpResponse(response));
			}

			int oidIndex = 0;
			int sortNo = 0;
			string oIDString = "";
			string valueString = "";

			SplitResponse(responses[0], ref sortNo, ref oidIndex, ref valueString, ref oIDString);

			int result;
			// An empty or non-integer value throws with the cleaned first reply.
			if (string.IsNullOrEmpty(valueString) || !(int.TryParse(valueString, out result)))
			{
				throw new UnexpectedResponseException(CleanUpResponse(responses[0]));
			}

			// For type 1, a reply of 12 becomes 60.
			if (_logicType == 1) {
				result *= 5;
			}

			return result.ToString();
		}
	}
}
