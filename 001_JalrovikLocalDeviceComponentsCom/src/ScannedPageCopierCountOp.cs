/*
 * Supplies one counter query for this scanned page count; BaseCounterOp parses the reply.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class ScannedPageCopierCountOp : BaseCounterOp {
		public override string GetCommand(string initResponse) {
			return "@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.3.1.1.2\"";
		}
	}
}
