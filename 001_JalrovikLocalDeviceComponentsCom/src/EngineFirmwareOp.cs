/*
 * Extracts the engine firmware version from the ENGINE VERSION entry of the KCONFIG reply, and
 * throws when that entry is absent.
 */
using System.Collections.Generic;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class EngineFirmwareOp : BaseOperator {
		private const string FIRMWARE_KEY = "ENGINE VERSION";
		private const string SEPARATOR1 = "/";
		private const string SEPARATOR2 = "-";

		public override string GetCommand(string initResponse) {
			return "@PJL INFO KCONFIG";
		}

		public override string GetValue(string response, int index) {
			Dictionary<string, string> responseData = GetResponseMap(response);
			string result = "";
			if (responseData.TryGetValue(FIRMWARE_KEY, out result)) {
				// Cuts after the first slash, then before the first hyphen of what remains:
				// "A/1.2-B" gives "1.2", and "X-Y/Z" gives "Z".
				if (result.IndexOf(SEPARATOR1) >= 0) {
					result = result.Substring(result.IndexOf(SEPARATOR1) + 1);
				}
				if (result.IndexOf(SEPARATOR2) >= 0) {
					result = result.Substring(0, result.IndexOf(SEPARATOR2));
				}
				return result;
			}

			throw new CommandCodecException("Unexpected response from device");
		}
	}
}
