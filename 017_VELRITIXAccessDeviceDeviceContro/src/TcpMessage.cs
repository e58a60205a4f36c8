/*
 * Carries a TCP message's keep-session setting, taken from the tcp-keepSession entry of the
 * parameter table.
 */
using System;
using System.Collections;
namespace VELRITIX.AccessDevice.DeviceController
{
	
	public class TcpMessage:AdaptorMessage
	{
		private const System.String P_KEEP_SESSION = "tcp-keepSession";
		private long keepSession = 0;
		
		public override int setParameter(System.Collections.Hashtable param)
		{
			if (param == null)
				return MSG_INVALID_PARAMETER;
			
			addKeepSession(param);
			
			return 0;
		}
		
		private void  addKeepSession(System.Collections.Hashtable param)
		{
			// The entry must be present as a boxed long, since unboxing null or another type
			// throws.
			long v = (long) param[P_KEEP_SESSION];
			keepSession = (long) v;
		}
		
		public virtual long getKeepSession()
		{
			return keepSession;
		}
	}
}
