/*
 * Picks the monochrome page counter queries by _logicType and leaves reply parsing to
 * BaseCounterOp.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class MonochromePageCountOp : BaseCounterOp {
		public override string GetCommand(string initResponse) {
			// Type 1 asks four objects ending in .1, and every other type asks a single object.
			if (_logicType == 1) {
				return "@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.2.1.1.1.1\"" + 
					COMMANDS_SEPARATOR +
					"@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.2.1.1.2.1\"" + 
					COMMANDS_SEPARATOR +
					"@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.2.1.1.3.1\"" + 
					COMMANDS_SEPARATOR +
					"@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.2.1.1.4.1\"";
			}

			return "@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.2.2.1.1.3.1.1\"";
		}
	}
}
