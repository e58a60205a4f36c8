/*
 * Configures BaseParseOperator to read POWERSAVETIME from the VARIABLES reply with default 0;
 * SleepTimerOp uses it for logic type 10.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class OldSleepTimerOp : BaseParseOperator {
		public OldSleepTimerOp()
			: base("POWERSAVETIME", 0, "0") {
			leftDeltaSkip = 1;
			splitString = " [";
		}
		public override string GetCommand(string initResponse)
		{
			return "@PJL INFO VARIABLES";
		}
	}
}
