/*
 * Reports from the CONFIG reply whether a punch unit is present, and prefers Yes whenever a line
 * starts with PUNCH [.
 */
using System;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class PunchOp : BaseDictOperator {
		public PunchOp() : base("PUNCH", "No", "NO") {
			dict["YES"] = "Yes";
			dict["NO"] = "No";
		}

		public override string GetCommand(string initResponse)
		{
			return "@PJL INFO CONFIG";
		}

		public override string GetValue(string response, int index) {
			string value = null;
			Exception ex = null;
			try {
				value = base.GetValue(response, index);
			} catch (Exception except) {
				ex = except;
			}
			// A base failure or any answer other than Yes starts the line scan. The scan returns
			// Yes even when the base call threw; otherwise the captured exception is rethrown.
			if (value == null || value.Equals("Yes") == false) {
				// if any line starts with PUNCH [, then set value to yes
				string[] lines = response.Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
				foreach (string line in lines) {
					if (line.StartsWith("PUNCH [")) {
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
