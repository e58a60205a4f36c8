/*
 * Reads the system location from a KGETNEXTOBJ reply, strips its quotes and converts it with
 * ParseHexStringToNormal.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {

	public class SysLocationOp : BaseOperator {

		#region IOperator implementation

		public override string GetCommand(string initResponse)
		{
			return "@PJL KGETNEXTOBJ OBJ=\"#1.3.6.1.2.1.1.6\"";
		}
		public override string GetValue(string response, int index)
		{
			int sortNo = -1;
			int tableIndex = -1;
			string oIdString = string.Empty;
			string valueString = string.Empty;

			// The whole reply goes to SplitResponse without being separated first, and only its
			// value string is used afterwards.
			SplitResponse(response, ref tableIndex, ref sortNo, ref valueString, ref oIdString);
			string result = valueString.Replace("\"", "");
			return ParseSysLocation(result);
		}
		#endregion

		#region Internal methods

		private string ParseSysLocation(string value)
		{
			// ClearError runs after the conversion and before the result is returned.
			string result = ParseHexStringToNormal(value);
			ClearError();

			return result;
		}
		#endregion

	}
}
