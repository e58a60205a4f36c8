/*
 * Reads fax system firmware over SNMP and asks for one of two values depending on logic type. L1
 * returns the first string of kmFaxApliFirmwareVersion. L2 only checks kmFaxDeviceExist: it
 * returns a single-space placeholder when the device reports EXIST, or an SNMP_NO_SUCH_NAME error
 * otherwise. FaxPort1FirmwareOp reuses this operator for its L2 models.
 */
using System;
using System.Collections;

using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;

using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FaxSystemFirmwareOp : OperatorImpl
	{
		private static readonly ILogger<FaxSystemFirmwareOp> logger = Logger.Create<FaxSystemFirmwareOp>();

		private const int INDEX_FAXFIRMAWAREVERSION = 0;

		private const int INDEX_FAXDEVICEEXIST = 1;

		/// <summary>
		/// Placeholder returned for L2 models, which report device presence rather than a version
		/// string.
		/// </summary>
		private const string DummyFWVersionString = " ";

		private string[] keyArray;

		private ContextData[] cxDataArray;

		public override string[] GetAdaptorType()
		{
			return new string[] { "Snmp" };
		}

		public FaxSystemFirmwareOp()
		{
			propID = ID.kmFaxPortFirmware;
			keyArray = new[]
				{
					"kmFaxApliFirmwareVersion",
					"kmFaxDeviceExist",
				};
			
		}

		public override RequestResult GetProperty(object idparam)
		{
			if (!IsValid())
			{
				return null;
			}
			RequestResult result = null;

			// Reallocated on every call, so a reply left from an earlier call is never read.
			cxDataArray = new ContextData[keyArray.Length];

			switch (logicType)
			{
				case LogicType.L1:
					result = sendMessage(INDEX_FAXFIRMAWAREVERSION, (Hashtable)idparam, target);
					break;
				case LogicType.L2:
					result = sendMessage(INDEX_FAXDEVICEEXIST, (Hashtable)idparam, target);
					break;
				default:
					// Logic types other than L1 and L2 return OP_UNEXPECTED_RESPONSE without
					// sending a request.
					result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
					break;
			}
			return result;
		}

		private RequestResult sendMessage(int index, Hashtable idparam, Target dt)
		{
			AdaptorMessage message = AdaptorMessage.create(adaptor);

			message.Key = keyArray[index];

			message.setType(AdaptorMessage.MSG_GET);

			// Both keys are read at instance index 4.
			const int instanceIndex = 4;

			message.addIndex(instanceIndex);

			message.setParameter(idparam);

			cxDataArray[index] = context.sendMessage(adaptor, dt, message);

			ErrorObject error = context.getError();
			if (error.Error == true)
			{
				ErrorResult result = new ErrorResult();
				result.setValue(error);
				return result;
			}

			// Check Firmware Version.
			if (index == INDEX_FAXFIRMAWAREVERSION)
			{
				RequestResult result = new RequestResult();
				result.setValue(cxDataArray[index].StringList[0]);
				return result;
			}

			// Any value other than SNMP_FaxDeviceExist.EXIST is reported as SNMP_NO_SUCH_NAME.
			if (cxDataArray[index].getIntegerAt(0).Equals(SNMP_FaxDeviceExist.EXIST))
			{
				return new RequestResult(DummyFWVersionString);
			}

			ErrorResult ret = new ErrorResult();
			ret.setValue(SNMP_NO_SUCH_NAME);
			return ret;
		}
	}
}
