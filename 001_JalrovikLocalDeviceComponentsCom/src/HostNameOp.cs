/*
 * Ignores the device reply and returns this machine's host name from Dns.GetHostName.
 */
using System.Net;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators {
	public class HostNameOp : BaseOperator {
		public override string GetCommand(string initResponse) {
			return "#KM DO_NOTHING";
		}

		public override string GetValue(string response, int index) {
			return Dns.GetHostName();
		}
	}
}
