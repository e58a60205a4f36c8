/*
 * Operator for the fax allowed-telephone list (property 6207, key kmFaxAllowedTel), with entries
 * limited to 20 characters by setMaxLen and empty entries written as NUL. SetProperty trims the
 * list to a device-reported limit the same way the allowed-ID operator does. Here the limit comes
 * from the first element of parameter 2104341 and defaults to 50.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FaxAllowedNumberOp : TemplateStringArrayOp
	{
		private UiSupportedParameterOp parametOp = new UiSupportedParameterOp();

		public FaxAllowedNumberOp()
			: base(6207, "kmFaxAllowedTel", 4)
		{
			setMaxLen(20);
		}

		protected override object translateSetValue(object value)
		{
			if (string.Empty.Equals(value.ToString()))
			{
				return "\0";
			}
			return value;
		}

		public override int init(string modelName, int propID)
		{
			parametOp.init(modelName, propID);
			return base.init(modelName, propID);
		}

		public override RequestResult SetProperty(object idparam, object value)
		{
			RequestResult requestResult = null;
			int maxEntries = 50;
			try
			{
				parametOp.SetPropertyID(2104341);
				RequestResult property = parametOp.GetProperty(idparam);
				if (property != null && !property.isError() && property.VectorValue.Count > 0)
				{
					maxEntries = int.Parse((string)property.VectorValue[0]);
				}
			}
			catch
			{
			}
			List<string> list = new List<string>((string[])value);
			// Example: limit 50 and 52 entries with only the last one empty drop that entry, keep
			// entry 50 and return OP_NOT_SUPPORTED.
			for (int index = list.Count - 1; index >= maxEntries; index--)
			{
				if (!string.IsNullOrEmpty(list[index]))
				{
					requestResult = new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
				}
				else
				{
					list.RemoveAt(index);
				}
			}
			RequestResult writeResult = base.SetProperty(idparam, list.ToArray());
			return requestResult ?? writeResult;
		}
	}
}
