namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	/// <summary>
	/// Reads the quoted model name from the ID reply, defaulting to JALROVIK.
	/// </summary>
	public class GeneralModelNameOp : BaseParseOperator {
		public GeneralModelNameOp() : base("\"", 1, "JALROVIK") {
		}

		public override string GetCommand(string initResponse) {
			return "@PJL INFO ID";
		}
	}
}
