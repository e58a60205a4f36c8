/*
 * Reports from the VARIABLES reply whether a stapler option is present, and prefers Yes over the
 * dictionary answer whenever a line starts with STAPLEOPTION.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class StaplerBoardOp : BaseDictOperator {
		public StaplerBoardOp() : base("STAPLEOPTION", "No", "NO") {
			dict["YES"] = "Yes";
			dict["NO"] = "No";
		}

		public override string GetCommand(string initResponse)
		{
			return "@PJL INFO VARIABLES";
		}

		public override string GetValue(string response, int index) {
			string value = null;
			System.Exception ex = null;
			try {
				value = base.GetValue(response, index);
			} catch (System.Exception except) {
				ex = except;
			}
			// A null from a failed base call, or any answer other than Yes, runs the scan. A match
			// outranks the captured exception, which is rethrown only when no line matches.
			if (value == null || value.Equals("Yes") == false) {
				// if any line starts with STAPLEOPTION, then set value to yes
				string[] lines = response.Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
				foreach (string line in lines) {
					if (line.StartsWith("STAPLEOPTION")) {
						return "Yes";
					}
				}
			}
			if (ex != null) {
				throw ex;
			}
			return value;
		}
	}
}
