/*
 * Finds the device's brand name in one of two ways, chosen by _logicType. Type 1 sends the ID
 * query and maps the first quoted line's model name through BrandNameOp.ModelNameToBrandMap. Other
 * types read a numeric brand code through KGETNEXTOBJ and look it up in indexToBrandName. Both
 * paths fall back to JALROVIK.
 */
using System.Collections.Generic;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	class OEMBrandNameOp : BaseOperator {
		/// <summary>
		/// Codes 1, 16 and 17 share one name.
		/// </summary>
		static private Dictionary<int, string> indexToBrandName = new Dictionary<int, string>() {
			{1, "JALROVIK"},
			{16, "JALROVIK"},
			{17, "JALROVIK"},
			{18, "UTAX & TA"},
			{19, "TA"},
			{20, "Olivetti"},
			{21, "Aurora"},
			{22, "Chungho"},
			{23, "Ikon"}
		};

		public override string GetCommand(string initResponse) {
			return _logicType == 1
				? "@PJL INFO ID"
				: "@PJL KGETNEXTOBJ OBJ=\"#1.3.6.1.4.1.1347.42.5.1.1.29\"";
		}

		public override string GetValue(string response, int index) {
			if (_logicType == 1) { 
				string defaultResult = "JALROVIK";
				string[] lines = response.Split(new[] {"\r\n"}, System.StringSplitOptions.RemoveEmptyEntries);
				foreach (string line in lines) {
					if (line.StartsWith("\"")) {
						// The first and last characters are dropped, so the line "ABC" gives ABC.
						// If no line starts with a quote, the default is kept.
						string modelName = line.Substring(1, line.Length - 2);
						// A failed lookup sets defaultResult to null, so the next line puts the
						// default back.
						if (!BrandNameOp.ModelNameToBrandMap.TryGetValue(modelName, out defaultResult))
							defaultResult = "JALROVIK";
						break;
					}
				}
				return defaultResult;
			} else {
				string[] responses = SeparateResponses(response);
				if (responses.Length < 1) {
				// A reply that yields no separate responses is rejected with its cleaned-up text.
				throw new UnexpectedResponseException(CleanUpResponse(response));
				}

				int oidIndex = -1;
				int sortNo = -1;
				string oIDString = string.Empty;
				string valueString = string.Empty;

				SplitResponse(responses[0], ref sortNo, ref oidIndex, ref valueString, ref oIDString);

				string result = string.Empty;

				// A code not in the table falls back to JALROVIK; a non-numeric value makes
				// int.Parse throw.
				if (!indexToBrandName.TryGetValue(int.Parse(valueString), out result)) {
					result = "JALROVIK";
				}
				return result;
			}
		}
	}
}
