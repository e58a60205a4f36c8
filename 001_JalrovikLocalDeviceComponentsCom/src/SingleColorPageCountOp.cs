/*
 * Asks four counter objects ending in .2 in one command. These are the same queries
 * FullColorPageCountOp sends for logic types other than 1 and 2, and BaseCounterOp parses the
 * replies.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class SingleColorPageCountOp : BaseCounterOp {
		public override string GetCommand(string initResponse) {
			return "@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.2.1.1.1.2\"" + COMMANDS_SEPARATOR +
					"@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.2.1.1.2.2\"" + COMMANDS_SEPARATOR +
					"@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.2.1.1.3.2\"" + COMMANDS_SEPARATOR +
					"@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.2.1.1.4.2\"";
		}
	}
}
