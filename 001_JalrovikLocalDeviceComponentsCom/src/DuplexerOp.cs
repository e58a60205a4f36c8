/*
 * Hands BaseContainOp the DUPLEX key and the answers Yes and No, read from the CONFIG reply.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class DuplexerOp : BaseContainOp {
		public DuplexerOp()
			: base("DUPLEX", "Yes", "No") {
		}

		public override string GetCommand(string initResponse) {
			return "@PJL INFO CONFIG";
		}
	}
}
