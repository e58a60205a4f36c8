using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/*	-------------------------------------------------------------------------------------
	*	SystemFirmwareOp
	*	-------------------------------------------------------------------------------------
	*/
	public class SystemFirmwareOp:OperatorImpl
	{
		// Get imager controller ROM version
		private const string keyK = "kcprtFirmwareVersion";
		
		// Get system ROM version
		private const string keyR = "ricohSysVers";
		
		// The table index value
		private const int hrDeviceIndex = 1;
		
		// The kcprtCpuTable index value
		private const int kcprtCpuIndex = 1;
		
		public SystemFirmwareOp():base()
		{
			this.propID = (int) CommandProperty.PROP_ID_DEVICE_FIRMWARE;
		}
		
		public override System.String[] GetAdaptorType()
		{
			return new System.String[]{"Snmp"};
		}
		
		public override RequestResult GetProperty(object idparam)
		{
			if(!IsValid())
			{
				return null;
			}
			
			AdaptorMessage snmpmsg = AdaptorMessage.create(this.adaptor);
			switch (logicType)
			{
                case (int) LogicType.LOGIC_TYPE_JALROVIK:
                    snmpmsg.Key = keyK;
					snmpmsg.setType(AdaptorMessage.OPN_TYPE_GET);
					// The Jalrovik key needs two indexes, the device row and the CPU row, in that
					// order.
					snmpmsg.addIndex(hrDeviceIndex);
					snmpmsg.addIndex(kcprtCpuIndex);
					snmpmsg.setParameter((Hashtable) idparam);
					break;
                case (int) LogicType.LOGIC_TYPE_RICOH:
                    snmpmsg.Key = keyR;
					snmpmsg.setType(AdaptorMessage.OPN_TYPE_GET);
					snmpmsg.setParameter((Hashtable) idparam);
					break;
				default:
					return new ErrorResult((int) Operator_Fields.OP_NOT_SUPPORTED);
			}
			
			ContextData cxData = context.sendMessage(this.adaptor, this.target, snmpmsg);
			ErrorObject err = context.getError();
			
			RequestResult res;
			
			if(err.Error)
			{
				//set the error to the request result
				res = new ErrorResult();
				res.setValue(err);
			}
			else
			{
				res = new RequestResult();
				res.setValue(cxData.getStringAt(0));
			}
			
			return res;
		}
	}
}
