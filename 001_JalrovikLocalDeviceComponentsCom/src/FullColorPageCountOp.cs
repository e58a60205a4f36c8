/*
 * Picks the full-colour page counter queries by _logicType and leaves reply parsing to
 * BaseCounterOp.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class FullColorPageCountOp : BaseCounterOp {
		public override string GetCommand(string initResponse) {
			// Type 1 asks four objects ending in .3 and type 2 asks a single object. Every other
			// type falls through to four objects ending in .2, which are the same queries
			// SingleColorPageCountOp sends.
			if (_logicType == 1) {
				return "@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.2.1.1.1.3\"" + COMMANDS_SEPARATOR +
						"@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.2.1.1.2.3\"" + COMMANDS_SEPARATOR +
						"@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.2.1.1.3.3\"" + COMMANDS_SEPARATOR +
						"@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.2.1.1.4.3\"";
			}

			if (_logicType == 2) {
				return "@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.2.2.1.1.3.1.2\"";
			}
			
			return "@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.2.1.1.1.2\"" + COMMANDS_SEPARATOR +
					"@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.2.1.1.2.2\"" + COMMANDS_SEPARATOR +
					"@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.2.1.1.3.2\"" + COMMANDS_SEPARATOR +
					"@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.2.1.1.4.2\"";
		}
	}
}
