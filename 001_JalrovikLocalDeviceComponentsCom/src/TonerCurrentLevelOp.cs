/*
 * Reports toner and waste toner levels from the KCONFIG reply. The reply is treated as colour when
 * any cyan, magenta or yellow level or coverage key is present. The index then picks one
 * cartridge, or 0 picks all of them joined by semicolons. Each single value goes through
 * ParseTonerValue, which keeps a percentage's number or turns a status word into readable text.
 */
using System.Collections.Generic;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class TonerCurrentLevelOp : BaseOperator {
		private const string BLACK_TONER_LEVEL_MARKER = "BLACK TONER LEVEL";
		private const string CYAN_TONER_LEVEL_MARKER = "CYAN TONER LEVEL";
		private const string MAGENTA_TONER_LEVEL_MARKER = "MAGENTA TONER LEVEL";
		private const string YELLOW_TONER_LEVEL_MARKER = "YELLOW TONER LEVEL";
		private const string WASTE_TONER_LEVEL_MARKER = "WASTE TONER LEVEL";
		private const string CYAN_COVERAGE = "CYAN COVERAGE";
		private const string MAGENTA_COVERAGE = "MAGENTA COVERAGE";
		private const string YELLOW_COVERAGE = "YELLOW COVERAGE";

		private const string TONER_LOW = "TONERLOW";
		private const string NOT_EMPTY = "NOTEMPTY";
		private const string UNKNOWN = "UNKNOWN";
		private const string EMPTY = "EMPTY";
		private const string NOT_FULL = "NOTFULL";
		private const string FULL = "FULL";
		private const string NEARFULL = "NEARFULL";

		public override string GetCommand(string initResponse) {
			return "@PJL INFO KCONFIG";
		}

		public override string GetValue(string response, int index) {
			string result = string.Empty;
			Dictionary<string, string> responseData = GetResponseMap(response);
			// Coverage keys alone are enough: a reply whose only colour key is CYAN COVERAGE
			// counts as colour, so index 1 then yields Unknown.
			bool isColor = responseData.ContainsKey(YELLOW_TONER_LEVEL_MARKER) ||
				responseData.ContainsKey(MAGENTA_TONER_LEVEL_MARKER) ||
				responseData.ContainsKey(CYAN_TONER_LEVEL_MARKER) ||
				responseData.ContainsKey(YELLOW_COVERAGE) ||
				responseData.ContainsKey(MAGENTA_COVERAGE) ||
				responseData.ContainsKey(CYAN_COVERAGE);

			int i;
			string value;

			if (isColor) {
				switch (index) {
					case 0:
						// Colour indexes run cyan 1, magenta 2, yellow 3, black 4 and waste 5.
						for (i = 1; i < 6; i++) {
							value = GetValue(response, i);

							// An empty value, as from a missing waste entry, makes the whole
							// joined result empty, not just its last slot.
							if (string.IsNullOrEmpty(value)) {
								return value;
							}

							result += value;
							if (i != 5) {
								result += ";";
							}
						}

						ClearError();
						return result;
					case 1:
						result = responseData.ContainsKey(CYAN_TONER_LEVEL_MARKER) ? responseData[CYAN_TONER_LEVEL_MARKER] : UNKNOWN;
						break;
					case 2:
						result = responseData.ContainsKey(MAGENTA_TONER_LEVEL_MARKER) ? responseData[MAGENTA_TONER_LEVEL_MARKER] : UNKNOWN;
						break;
					case 3:
						result = responseData.ContainsKey(YELLOW_TONER_LEVEL_MARKER) ? responseData[YELLOW_TONER_LEVEL_MARKER] : UNKNOWN;
						break;
					case 4:
						result = responseData.ContainsKey(BLACK_TONER_LEVEL_MARKER) ? responseData[BLACK_TONER_LEVEL_MARKER] : UNKNOWN;
						break;
					case 5:
						// A missing waste entry returns empty without parsing. A missing colour
						// level instead becomes UNKNOWN and then Unknown.
						if (!responseData.ContainsKey(WASTE_TONER_LEVEL_MARKER)) {
							return string.Empty;
						}
						result = responseData.ContainsKey(WASTE_TONER_LEVEL_MARKER) ? responseData[WASTE_TONER_LEVEL_MARKER] : string.Empty;
						break;
					default:
						// Indexes above 5 throw for colour, and indexes above 2 throw for
						// monochrome.
						throw new CommandCodecException(string.Format("Index {0} not supported by color models.", index));
				}
			} else {
				switch (index) {
					case 0:
						// Monochrome indexes are black 1 and waste 2, so replies of 80% and
						// NOTFULL join to "80;Not full".
						for (i = 1; i < 3; i++) {
							value = GetValue(response, i);

							if (string.IsNullOrEmpty(value)) {
								return value;
							}

							result += value;
							if (i != 2) {
								result += ";";
							}
						}

						ClearError();
						return result;
					case 1:
						result = responseData.ContainsKey(BLACK_TONER_LEVEL_MARKER) ? responseData[BLACK_TONER_LEVEL_MARKER] : UNKNOWN;
						break;
					case 2:
						if (!responseData.ContainsKey(WASTE_TONER_LEVEL_MARKER)) {
							return string.Empty;
						}
						result = responseData.ContainsKey(WASTE_TONER_LEVEL_MARKER) ? responseData[WASTE_TONER_LEVEL_MARKER] : string.Empty;
						break;
					default:
						throw new CommandCodecException(string.Format("Index {0} isn't supported by monochrome models.", index));
				}
			}


			return ParseTonerValue(result);
		}

		private string ParseTonerValue(string value) {
			string result = string.Empty;
			// A value with a percent sign returns the text before it, so "75%" gives "75".
			int index = value.IndexOf("%");

			if (index < 0) {
				// Status words must match exactly, including case; any other text without a
				// percent sign throws.
				if (value == TONER_LOW) {
					result = "Toner low";
				} else if (value == NOT_EMPTY) {
					result = "Not empty";
				} else if (value == UNKNOWN) {
					result = "Unknown";
				} else if (value == EMPTY) {
					result = "Empty";
				} else if (value == NOT_FULL) {
					result = "Not full";
				} else if (value == FULL) {
					result = "Full";
				} else if (value == NEARFULL) {
					result = "Near full";
				} else {
					throw new CommandCodecException(string.Format("Returned value \"{0}\" cannot be parced.", value));
				}
			} else {
				result = value.Substring(0, index);
			}

			ClearError();
			return result;
		}
	}
}
