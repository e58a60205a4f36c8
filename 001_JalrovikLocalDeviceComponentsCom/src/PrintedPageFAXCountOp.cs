/*
 * Chooses the fax page counter object by _logicType, .4 for type 1 and .3 otherwise; BaseCounterOp
 * parses the reply.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class PrintedPageFAXCountOp : BaseCounterOp {
		public override string GetCommand(string initResponse) {
			return _logicType == 1
				? "@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.1.1.1.4\""
				: "@PJL KGETOBJ OBJ=\"#1.3.6.1.4.1.1347.42.3.1.1.1.1.3\"";
		}
	}
}
