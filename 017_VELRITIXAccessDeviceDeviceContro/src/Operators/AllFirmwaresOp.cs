/*
 * Collects every firmware version the device reports over SNMP into a dictionary keyed by firmware
 * type code. GetProperty first runs sendMessage, which issues two GET requests in a fixed order,
 * the type column and then the version column, and stores each reply in cxDataArray. Any adaptor
 * error stops the sequence and is returned. Only when both reads succeed does toRequestResult pair
 * the two columns by position.
 */
using System;
using System.Collections.Generic;

using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class AllFirmwaresOp : OperatorImpl
	{
		/// <summary>
		/// Slot 0 holds the type codes and slot 1 the version strings; getFirmwareVersions relies
		/// on this order.
		/// </summary>
		private readonly string[] keyArray = new[]
			{
					"kmFirmwareInfoType",
					"kmFirmwareVersion",
			};

		private readonly ContextData[] cxDataArray;

		public AllFirmwaresOp()
		{
			propID = ID.kmFirmwareAll;
			cxDataArray = new ContextData[keyArray.Length];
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

			// sendMessage returns null when both reads succeed, so ?? falls through to building
			// the dictionary.
			return sendMessage(target) ?? toRequestResult();
		}

		private RequestResult toRequestResult()
		{
			var versions = getFirmwareVersions();
			if (null == versions)
			{
				return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}

			return new RequestResult(versions);
		}

		private Dictionary<int, string> getFirmwareVersions()
		{
			// Mismatched row counts mean the columns cannot be paired, so the caller turns null
			// into OP_UNEXPECTED_RESPONSE.
			if (cxDataArray[0].SubList.Count != (cxDataArray[1].SubList.Count))
			{
				return null;
			}

			var types = cxDataArray[0].IntegerList;
			var values = cxDataArray[1].StringList;
			var table = new Dictionary<int, string>();

			// Rows with a non-integer type are skipped, and a repeated type overwrites the earlier
			// entry. Example: types [3, 6] and values ["A1\0junk", "B2"] give {3: "A1", 6: "B2"}.
			for (int i = 0; ((i < types.Count) && (i < values.Count)); i++)
			{
				var value = values[i] as string;
				if (types[i] is int)
				{
					var type = (int)types[i];
					if (!string.IsNullOrEmpty(value))
					{
						int stringEndIndex = value.IndexOf('\0');
						if (-1 != stringEndIndex)
						{
							value = value.Substring(0, stringEndIndex);
						}
					}

					table[type] = value;
				}
			}
			return table;
		}

		private ErrorResult sendMessage(Target dt)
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
