/*
 * Returns the reply to #KM PANEL_MESSAGE unchanged, whatever the index.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class PanelMessageOp : BaseOperator {
		public override string GetCommand(string initResponse) {
			return "#KM PANEL_MESSAGE";
		}

		public override string GetValue(string response, int index) {
			return response;
		}
	}
}
