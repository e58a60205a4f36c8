/*
 * Looks up a model string for a firmware code in the model handler's table for kmFirmwareModel. It
 * never contacts the device, so it declares no adaptor types.
 */
using System;
using System.Collections;

using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FirmwareModelOp : OperatorImpl
    {
		private const string PARAM_FIRMWARE_CODE = "firmware_code";

		private const string REPLACE_SPACE_KEY = "-@@-";

		private const string SPACE = " ";

		public override string[] GetAdaptorType()
		{
			return new string[0];
		}

		public FirmwareModelOp()
		{
			propID = ID.kmFirmwareModel;
		}

		/// <summary>
		/// Only stores the model name and always reports success. The propID argument is ignored,
		/// so propID stays kmFirmwareModel.
		/// </summary>
		public override int init(string modelName, int propID)
		{
			this.modelName = modelName;
			return Define.OPR_SUCCESS;
		}

		public override RequestResult GetProperty(object idparam)
		{
			// idparam must be a Hashtable; a missing firmware_code entry is passed to the lookup
			// as null.
			string firmWareCode = (string)((Hashtable)idparam)[PARAM_FIRMWARE_CODE];
			string modelValue = ModelHandler.getModelHandler().getTableData(propID, firmWareCode);

			if (modelValue == null)
            {
				return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			// Placeholders become spaces, so "AB-@@-12" becomes "AB 12".
			return new RequestResult(modelValue.Replace(REPLACE_SPACE_KEY, SPACE));
		}
    }
}
