/*
 * Reads fax port 2 firmware with one SNMP GET of kmFaxApliFirmwareVersion2 at device index 2,
 * instead of going through FirmwareInfoOp's table lookup.
 */
using System.Collections;

using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FaxPort2FirmwareOp : FirmwareInfoOp
	{
		private string _key;

		private int _hrDeviceIndex = 2;

		public FaxPort2FirmwareOp()
			: base(Util.ToInt(FirmwareInfo.CFax2))
		{
			propID = ID.kmFaxPort2Firmware;
			_key = "kmFaxApliFirmwareVersion2";
		}

		public override RequestResult GetProperty(object idparam)
		{
			if (!IsValid())
			{
				return null;
			}

			AdaptorMessage message = AdaptorMessage.create(adaptor);

			message.Key = _key;

			message.setType(AdaptorMessage.MSG_GET);

			message.addIndex(_hrDeviceIndex);

			message.setParameter((Hashtable)idparam);

			ContextData cxData = context.sendMessage(adaptor, target, message);

			ErrorObject error = context.getError();
			// Any adaptor error is reported as OP_NOT_SUPPORTED, not as the device error. The fax
			// start-speed operators treat an error, or an empty string, from this call as meaning
			// port 2 is unsupported.
			if (error.Error == false)
			{
				RequestResult retval = new RequestResult();
				retval.setValue(cxData.getStringAt(0));
				return retval;
			}
			return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
		}
	}
}
