/*
 * Returns a fixed string without reading the device reply; the command sent is #KM DO_NOTHING.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class MacAddressOp : BaseOperator {
		public override string GetCommand(string initResponse) {
			return "#KM DO_NOTHING";
		}

		public override string GetValue(string response, int index) {
			return "000000000000";
		}
	}
}
