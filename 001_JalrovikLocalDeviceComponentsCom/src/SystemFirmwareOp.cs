/*
 * Reads FIRMWARE DATECODE from the CONFIG reply through BaseParseOperator, with fromRightReturn
 * set to 16.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {

	public class SystemFirmwareOp : BaseParseOperator {

		public SystemFirmwareOp()
			: base("FIRMWARE DATECODE=", 0, "") {
			fromRightReturn = 16;
		}
		public override string GetCommand(string initResponse)
		{
			return "@PJL INFO CONFIG";
		}
	}
}
