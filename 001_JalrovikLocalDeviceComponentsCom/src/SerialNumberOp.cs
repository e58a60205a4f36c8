namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	/// <summary>
	/// Reads the quoted serial number from the config reply, defaulting to JALROVIK.
	/// </summary>
	public class SerialNumberOp : BaseParseOperator {
		public SerialNumberOp() : base("SERIAL NUMBER=\"", 1, "JALROVIK") {
		}

		public override string GetCommand(string initResponse) {
			return "@PJL INFO CONFIG";
		}
	}
}
