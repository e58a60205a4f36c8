/*
 * Reads the device description with one Snmp GET of sysDescr and returns the first string of the
 * reply, or the context's error.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/*	-------------------------------------------------------------------------------------
	*	SysDescrOp
	*	-------------------------------------------------------------------------------------
	*/
	public class SysDescrOp:OperatorImpl
	{
		string key;
		
		public SysDescrOp():base()
		{
			propID = (int)CommandProperty.PROP_ID_DEVICE_DESCRIPTION;
			key = "sysDescr";
		}
		
		public override System.String[] GetAdaptorType()
		{
			
			return new System.String[]{"Snmp"};
		}
		
		/// <summary>
		/// Returns null rather than an error object when IsValid fails, so callers must handle a
		/// null result.
		/// </summary>
		public override RequestResult GetProperty(System.Object idparam)
		{
			//check if is valid
			if(!IsValid())
			{
				return null;
			}
			
			AdaptorMessage snmpmsg = AdaptorMessage.create(this.adaptor);
			snmpmsg.Key = key;
			snmpmsg.setType(AdaptorMessage.OPN_TYPE_GET);
			snmpmsg.setParameter((System.Collections.Hashtable) idparam);
			ContextData cxData = context.sendMessage(this.adaptor, this.target, snmpmsg);
			ErrorObject err = context.getError();
			
			RequestResult res;
			
			if(err.Error)
			{
				//set the error to the request result
				res = new ErrorResult(err);
			}
			else
			{
				// Only the first element of the reply is used; any further elements are ignored.
				res = new RequestResult(cxData.getStringAt(0));
			}
			
			return res;
		}
	}
}
