/*
 * Operator for the fax allowed-ID list (property 6208, key kmFaxAllowedID). translateSetValue
 * zero-pads each entry to four digits and turns an invalid entry into null. SetProperty first asks
 * the device for an entry limit through a helper parameter operator, which init also initialises,
 * then trims the list before writing it.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FaxAllowedIdOp : TemplateStringArrayOp
	{
		private UiSupportedParameterOp parametOp = new UiSupportedParameterOp();

		public FaxAllowedIdOp()
			: base(6208, "kmFaxAllowedID", 4)
		{
		}

		protected override object translateSetValue(object value)
		{
			// A lone NUL passes through unchanged, and an empty string is turned into that same
			// NUL value.
			if (value.ToString() == "\0")
			{
				return value;
			}
			if (string.Empty.Equals(value.ToString()))
			{
				return "\0";
			}
			bool isValid = true;
			string allowedId = value.ToString();
			if (allowedId.Length > 0)
			{
				// Example: "42" becomes "0042". "12345" stays five long and fails the length
				// check. "12a" pads to "012a" and fails the digit check, so null is returned.
				while (allowedId.Length < 4)
				{
					allowedId = "0" + allowedId;
				}
				isValid = isValid && allowedId.Length == 4;
				for (int i = 0; i < allowedId.Length; i++)
				{
					isValid = isValid && char.IsDigit(allowedId[i]);
				}
			}
			if (!isValid)
			{
				return null;
			}
			return allowedId;
		}

		public override int init(string modelName, int propID)
		{
			parametOp.init(modelName, propID);
			return base.init(modelName, propID);
		}

		public override RequestResult SetProperty(object idparam, object value)
		{
			RequestResult requestResult = null;
			// Default limit of 25, kept when the query throws, errors, or returns fewer than two
			// values; otherwise the second element sets it.
			int maxEntries = 25;
			try
			{
				parametOp.SetPropertyID(2104341);
				RequestResult property = parametOp.GetProperty(idparam);
				if (property != null && !property.isError() && property.VectorValue.Count > 1)
				{
					maxEntries = int.Parse((string)property.VectorValue[1]);
				}
			}
			catch
			{
			}
			List<string> list = new List<string>((string[])value);
			// Walks back from the end down to the limit, dropping empty entries; a non-empty entry
			// past the limit stays and marks the call OP_NOT_SUPPORTED.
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
			// The unsupported error, when set, is returned instead of the write result, though the
			// write has already been sent.
			return requestResult ?? writeResult;
		}
	}
}
