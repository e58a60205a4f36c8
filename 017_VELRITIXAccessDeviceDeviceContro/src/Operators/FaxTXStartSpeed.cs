/*
 * Writes the fax transmit start speed for one or more fax ports through TemplateIntArrayOp. Its
 * values table maps the Value.Start_* codes to bps labels. SetProperty treats each item of the
 * data list as the setting for a port numbered from 1, and sends one base.SetProperty call per
 * non-null item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Service;

using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	internal class FaxTXStartSpeed : TemplateIntArrayOp
	{
		public FaxTXStartSpeed() : base(ID.kmFaxPortTxStartSpeed, MibObjectNames.kmFaxPortTxStartSpeed, 4)
		{
			Dictionary<int, string> table = new Dictionary<int, string>();
			table[Value.Start_33600] = "33600bps";
			table[Value.Start_14400] = "14400bps";
			table[Value.Start_9600] = "9600bps";
			setValuesTable(table);
		}

		public override RequestResult SetProperty(object param, object data)
		{
			RequestResult result = new RequestResult();
			List<RequestResult> resultList = new List<RequestResult>();

			const string INDEX = "index";
			ErrorResult portNotSupportedResult = null;

			// A single string becomes a one-item list, so it sets port 1 only.
			if (data is string)
			{
				data = new List<string>() { (string)data };
			}

			IEnumerable dataList = (IEnumerable)data;

			// With exactly two items, port 2 is probed first through FaxPort2FirmwareOp. A null,
			// error or empty version marks port 2 unsupported, and its item is answered with that
			// error instead of being written.
			if (dataList.Cast<object>().Count() == 2)
			{
				FaxPort2FirmwareOp op = new FaxPort2FirmwareOp();
				op.init(modelName, ID.kmFaxPort2Firmware);
				op.SetAdaptor(adaptor);
				op.SetTarget(target);

				RequestResult retval = op.GetProperty(null);

				if ((null == retval) || (retval.isError()) || (string.IsNullOrEmpty(retval.getValue().ToString())))
				{
					portNotSupportedResult = new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
				}
			}

			int i = 0;

			Hashtable hashtable = (Hashtable)param;

			foreach (var dataItem in dataList)
			{
				i++;
				if ((i == Port.PORT_2) && (null != portNotSupportedResult))
				{
					resultList.Add(portNotSupportedResult);
				}
				else if (null != dataItem)
				{
					// The same Hashtable is reused, so the index is overwritten before each call.
					// param must be a non-null Hashtable whenever an item is sent.
					hashtable[INDEX] = i; // index to select port.
					resultList.Add(base.SetProperty(hashtable, dataItem));
				}
			}

			// The per-port results are attached as an extended result, and returned, only when one
			// of them reports isError. Otherwise a result with a null value is returned.
			bool hasError = 0 < resultList.Where(x => x.isError()).Count();
			if (hasError || (null != portNotSupportedResult))
			{
				result.IsExtendedResult = true;
				result.ExtendedErrorObject = new ArrayList(resultList);
			}

			if (hasError)
			{
				return result; //return error-result.
			}
			else
			{
				return new RequestResult(null); // result with null value if no error.
			}
		}
	}
}
