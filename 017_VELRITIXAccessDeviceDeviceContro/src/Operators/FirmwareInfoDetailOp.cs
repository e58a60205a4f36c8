/*
 * Base for operators that report one detail firmware version over SNMP, chosen by the type code
 * given to the constructor. GetProperty runs SendMessage, which issues two GETs in a fixed order,
 * the detail type column and then the version column, into cxDataArray, and returns the first
 * adaptor error. On success, ToRequestResult calls the overridable GetFirmwareVersion, which pairs
 * the two columns by position. It then wraps the version with the type column's SubList as its
 * Index.
 */
using System;
using System.Collections;

using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FirmwareInfoDetailOp : OperatorImpl
    {
		/// <summary>
		/// Public detail type codes 1 to 17. GetFirmwareVersion compares FwType against the
		/// integers the device reports in the type column.
		/// </summary>
		public const int FWTYPE_PLP = 1;

		public const int FWTYPE_EXSP = 2;

		public const int FWTYPE_CMN = 3;

		public const int FWTYPE_SST = 4;

		public const int FWTYPE_MNT = 5;

		public const int FWTYPE_CPY = 6;

		public const int FWTYPE_PRT = 7;

		public const int FWTYPE_SND = 8;

		public const int FWTYPE_BOX = 9;

		public const int FWTYPE_SFAX = 10;

		public const int FWTYPE_WPG = 11;

		public const int FWTYPE_AUTH = 12;

		public const int FWTYPE_PCS = 13;

		public const int FWTYPE_SCO = 14;

		public const int FWTYPE_VID = 15;

		public const int FWTYPE_EXP = 16;

		public const int FWTYPE_HM = 17;

		/// <summary>
		/// Slot 0 must be the type key and slot 1 the version key, matching the reads in
		/// GetFirmwareVersion.
		/// </summary>
		protected string[] keyArray = new[]
				{
					"kmFirmwareInfoDetailType",
					"kmFirmwareDetailVersion",
				};

		protected ContextData[] cxDataArray;

		protected readonly int FwType;

		public FirmwareInfoDetailOp(int fwType)
		{
			cxDataArray = new ContextData[keyArray.Length];
			FwType = fwType;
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
			// SendMessage returns null when both reads succeed, so ?? falls through to parsing.
			return SendMessage((Hashtable)idparam, target) ?? ToRequestResult();
		}

		private RequestResult ToRequestResult()
		{
			RequestResult retVal;
			var index = cxDataArray[0].SubList;

			string version = GetFirmwareVersion();

			if (version != null)
			{
				retVal = new RequestResult(version);
				retVal.Index = index;
			}
			else
			{
				retVal = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			return retVal;
		}

		virtual protected string GetFirmwareVersion()
        {
            if (cxDataArray[0].SubList.Count != cxDataArray[1].SubList.Count)
            {
                return null;
            }

			var types = cxDataArray[0].IntegerList;
			var values = cxDataArray[1].StringList;

			// Starting from empty means an absent type code yields an empty version, not null, so
			// only a count mismatch produces OP_UNEXPECTED_RESPONSE. Example: types [3, 6] and
			// values ["V3", "V6\0pad"] with FwType 6 give "V6".
			string version = string.Empty;

			for (int i = 0; i < types.Count; i++)
			{
				if (((int)types[i]).Equals(FwType))
				{
					version = values[i] as string;
					break;
				}
			}
			if (!string.IsNullOrEmpty(version))
			{
				int stringEndIndex = version.IndexOf('\0');
				if (-1 != stringEndIndex)
				{
					version = version.Substring(0, stringEndIndex);
				}
			}

			return version;
        }

        private ErrorResult SendMessage(Hashtable idparam, Target dt)
		{
			AdaptorMessage message = AdaptorMessage.create(adaptor);

			message.Key = keyArray[0];

			message.setType(AdaptorMessage.MSG_GET);

			cxDataArray[0] = context.sendMessage(adaptor, dt, message);

			ErrorObject error = context.getError();
			if (error.Error == true)
			{
				return new ErrorResult(error);
			}

			message = AdaptorMessage.create(adaptor);

			message.Key = keyArray[1];

			message.setType(AdaptorMessage.MSG_GET);

			cxDataArray[1] = context.sendMessage(adaptor, dt, message);

			error = context.getError();
			if (error.Error == true)
			{
				return new ErrorResult(error);
			}
			return null;
		}
	}
}
