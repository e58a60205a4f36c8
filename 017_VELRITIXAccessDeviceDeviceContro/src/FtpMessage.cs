/*
 * An AdaptorMessage subtype that adds no members or behaviour of its own.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController
{
	public class FtpMessage : AdaptorMessage
	{
	}
}
