/*
 * Returns per-size printed page counts from a KGETNEXTOBJ walk. Index n gives the raw value of
 * reply n-1, and index 0 joins every reply's value with semicolons, such as "10;0;5" for three
 * replies.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class PrintedPageBySizeCountOp : BaseOperator {
		public override string GetCommand(string initResponse) {
			return "@PJL KGETNEXTOBJ OBJ=\"#1.3.6.1.4.1.1347.42.2.1.1.1.6\"";
		}

		public override string GetValue(string response, int index) {
			string result = string.Empty;
			string[] responses = SeparateResponses(response);

			int oidIndex = -1;
			int sortNo = -1;
			string oIDString = string.Empty;
			string valueString = string.Empty;

			// Indexes are one-based, so the reply count itself is the highest index allowed.
			if (index > responses.Length) {
				throw new CommandCodecException(string.Format("Index {0} not supported.", index));
			}

			if (index == 0) {
				for (int i = 1; i <= responses.Length; i++) {
					string value = GetValue(response, i);

					// An empty value ends the join early and returns that empty value in place of
					// the partial list.
					if (string.IsNullOrEmpty(value)) {
						return value;
					}

					result += value;
					if (i != responses.Length) {
						result += ";";
					}
				}

				ClearError();
				return result;
			}

			SplitResponse(responses[index - 1], ref sortNo, ref oidIndex, ref valueString, ref oIDString);

			result = valueString;
			
			ClearError();
			return result;
		}
	}
}
