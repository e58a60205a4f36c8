/*
 * Looks up KIR in the VARIABLES reply and maps OFF and ON to Off and On.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class KirOp : BaseDictOperator {
		public KirOp() : base("KIR") {
			dict["OFF"] = "Off";
			dict["ON"] = "On";
		}

		public override string GetCommand(string initResponse)
		{
			return "@PJL INFO VARIABLES";
		}
	}
}
