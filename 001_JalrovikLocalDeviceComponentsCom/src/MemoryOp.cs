/*
 * Parses the MEMORY= value from the CONFIG reply as a long and rescales it by 1024 according to
 * _logicType.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {

	public class MemoryOp : BaseParseOperator {
		public MemoryOp()
			: base("MEMORY=", 0, string.Empty) {
		}
		public override string GetCommand(string initResponse)
		{
			return "@PJL INFO CONFIG";
		}
		public override string GetValue(string response, int index) {
			string value = base.GetValue(response, index);
			long data = long.Parse(value);
			// Type 1 multiplies and the other types divide with truncation, so 2048 gives 2097152
			// or 2.
			return _logicType == 1 ? (data * 1024).ToString() : (data / 1024).ToString();
		}
	}
}
