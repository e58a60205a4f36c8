/*
 * An AdaptorContext whose sendMessage ignores its arguments and returns null, so it yields no
 * context data.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController
{
	public class FtpContext : AdaptorContext
	{
		public virtual ContextData sendMessage(Adaptor adaptor, Target target, AdaptorMessage message)
		{
			return null;
		}
	}
}
