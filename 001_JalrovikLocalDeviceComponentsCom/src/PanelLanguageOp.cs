/*
 * Reads LANG from the VARIABLES reply through BaseParseOperator, then runs the result through
 * ToFirstUpperRestLower before returning it.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class PanelLanguageOp : BaseParseOperator {

		public PanelLanguageOp() : base("LANG", 0, "") {
			splitString = " [";
			leftDeltaSkip = 1;
		}

		public override string GetCommand(string initResponse)
		{
			return "@PJL INFO VARIABLES";
		}

		public override string GetValue(string response, int index)
		{
			string result = base.GetValue(response, index);
			result = ToFirstUpperRestLower(result);
			return result;
		}
	}
}
