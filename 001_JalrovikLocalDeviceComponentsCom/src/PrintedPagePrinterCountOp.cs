/*
 * Chooses the printer page counter object by _logicType: type 3 asks a separate object, and every
 * other type asks the one ending in .1.1.1.1.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class PrintedPagePrinterCountOp : BaseCounterOp {
		public override string GetCommand(string initResponse) {
			return _logicType == 3
				? "@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.43.10.1.1.12.1.1\""
				: "@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.1.1.1.1\"";
		}
	}
}
