/*
 * Sends one TCP message through a TcpAdaptor and turns the reply into ContextData. sendMessage
 * points the adaptor at the target, connects, dispatches on the message type to Read, Write or
 * WriteRead, records failures in the inherited errObj, and disconnects unless the message keeps
 * the session. Results travel back through the shared cxData field.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using System;
namespace VELRITIX.AccessDevice.DeviceController
{
	
	public class TcpContext:AdaptorContext
	{
		public virtual ContextData sendMessage(Adaptor adaptor, Target target, AdaptorMessage message)
		{
			
			// Set target information
			TcpTarget t = (TcpTarget) target;
			TcpAdaptor ta = (TcpAdaptor) adaptor;
			ta.Target = t;
			
			// Check the session
			if (ta.Connect(((TcpMessage) message).getKeepSession()) != Adaptor.ADAPTOR_OK)
			{
				// A failed connect returns at once with a timeout error, and no read, write or
				// disconnect takes place.
				errObj = new ErrorObject(Operator_Fields.OP_TIMEOUT);
				return cxData;
			}
			
			TcpData data = null;
			
			// send the message
			switch (((TcpMessage) message).getType())
			{
				
				case VELRITIX.AccessDevice.DeviceController.Core.Adaptors.TcpMessage.TYPE_READ: 
					data = ta.Read();
					
					if (data == null)
					{
						// A null reply counts as a timeout, which is kept apart from an error
						// status the adaptor reports.
						setError(Operator_Fields.OP_TIMEOUT);
					}
					else if (data.ErrorStatus != Adaptor.ADAPTOR_OK)
					{
						setError(data.ErrorStatus);
					}
					else
					{
						createContext(data);
					}
					break;
				
				case VELRITIX.AccessDevice.DeviceController.Core.Adaptors.TcpMessage.TYPE_WRITE: 
					data = ta.Write((System.String) message.Value);
					
					// A write expects no reply, so null data is not an error and cxData is left as
					// it was.
					if (data != null && data.ErrorStatus != Adaptor.ADAPTOR_OK)
					{
						// internal error
						setError(data.ErrorStatus);
					}
					break;
				
				case VELRITIX.AccessDevice.DeviceController.Core.Adaptors.TcpMessage.TYPE_WRITE_READ: 

					data = ta.WriteRead((System.String) message.Value);
					
					if (data == null)
					{
						setError(Operator_Fields.OP_TIMEOUT);
					}
					else if (data.ErrorStatus != Adaptor.ADAPTOR_OK)
					{
						setError(data.ErrorStatus);
					}
					else
					{
						createContext(data);
					}
					break;
				
				default: 
					setError(Operator_Fields.OP_INVALID_PARAMETER);
					break;
				
			}
			
			// Close the session
			if (((TcpMessage) message).getKeepSession() == 0)
			{
				ta.Disconnect();
			}
			
			return cxData;
		}
		
		private void  createContext(TcpData data)
		{
			System.String str = data.Data;
			cxData = new ContextData();
			
			// convert string type to ContextData type
			cxData.addString(str);
		}
		
		private void  setError(int err)
		{
			errObj = new ErrorObject(err);
		}
	}
}
