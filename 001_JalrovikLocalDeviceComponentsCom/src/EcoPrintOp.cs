/*
 * Looks up ECOPRINT in the VARIABLES reply and maps OFF and ON to Off and On.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class EcoPrintOp : BaseDictOperator {
		public EcoPrintOp() : base("ECOPRINT") {
			dict["OFF"] = "Off";
			dict["ON"] = "On";
		}

		public override string GetCommand(string initResponse)
		{
			return "@PJL INFO VARIABLES";
		}
	}
}
