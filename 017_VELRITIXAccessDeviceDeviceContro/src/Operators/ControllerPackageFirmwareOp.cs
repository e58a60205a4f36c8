/*
 * Reads the controller package firmware string over SNMP with one GET whose key depends on the
 * model's logic type. L1 asks for keyK with two instance indexes, L2 asks for keyR with none, and
 * any other logic type returns OP_NOT_SUPPORTED before anything is sent.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class ControllerPackageFirmwareOp : OperatorImpl
    {
		private const string keyK = "kcprtFirmwareVersion";

		private const string keyR = "ricohSysVers";

		private const int hrDeviceIndex = 1;

		/// <summary>
		/// CPU Index
		/// </summary>
		private const int kcprtCpuIndex = 1;

		public ControllerPackageFirmwareOp()
		{
			propID = ID.kmControllerPackageFirmware;
		}

		public override string[] GetAdaptorType()
		{
			return new string[] { "Snmp" };
		}

		public override RequestResult GetProperty(object idparam)
		{
			if (!IsValid())
			{
				return null;
			}
			AdaptorMessage message = AdaptorMessage.create(adaptor);
			switch(logicType)
			{
				case LogicType.L1:
					message.Key = keyK;
					message.setType(AdaptorMessage.MSG_GET);
					// Indexes are appended in order, device index then CPU index, and both are 1.
					message.addIndex(hrDeviceIndex);
					message.addIndex(kcprtCpuIndex);
					break;
				case LogicType.L2:
					message.Key = keyR;
					message.setType(AdaptorMessage.MSG_GET);
					break;
				default:
					return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
			}
			// An idparam of any type other than Hashtable throws InvalidCastException here.
			message.setParameter((Hashtable)idparam);

			ContextData cxData = context.sendMessage(adaptor, target, message);

			ErrorObject error = context.getError();
			RequestResult result;

			if (error.Error == true)
			{
				result = new ErrorResult();
				result.setValue(error);
			}
			else
			{
				result = new RequestResult();
				// Only the first string of the reply is returned.
				result.setValue(cxData.getStringAt(0));
			}

			return result;
		}
    }
}
