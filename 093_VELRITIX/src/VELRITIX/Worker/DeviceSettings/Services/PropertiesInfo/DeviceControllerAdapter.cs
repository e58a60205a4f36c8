/*
 * Answers property and parameter queries for a single device model. The factory builds a new
 * adapter on every call. The constructor loads that model's logic table through ModelHandler and
 * keeps the UiModelHandler, and later lookups read the table or query the UI handler with the
 * stored model name. GetProperty reads access strings from a table entry, while the parameter
 * methods turn the UI handler's type string into a byte or a string array.
 */
using System.Collections;

using DeviceAdapters;

using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo
{
	public class DeviceControllerAdapterFactory : IDeviceControllerAdapterFactory
	{
		public IDeviceControllerAdapter GetDeviceController(string deviceModel) =>
			new DeviceControllerAdapter(deviceModel);
	}
}

namespace DeviceAdapters
{
	internal class DeviceControllerAdapter : IDeviceControllerAdapter
	{
		private const string PropNotAvaliableString = "na";
		private const string DefaultAccessString = "rw";
		private const int FunctionTypeParameterId = 7175;
		private readonly Hashtable _modelLogicTable;
		private readonly UiModelHandler _uiModelHandler;
		private string _deviceModel;

		public DeviceControllerAdapter(string deviceModel)
		{
			if (string.IsNullOrWhiteSpace(deviceModel))
			{
				// Whitespace-only names are rejected too, but they still raise
				// ArgumentNullException.
				throw new ArgumentNullException(nameof(deviceModel));
			}

			DeviceModel = deviceModel;
			ModelHandler modelHandler = ModelHandler.getModelHandler();
			ModelHandler.Model model = modelHandler.getModel(deviceModel);
			_modelLogicTable = modelHandler.loadLogicTable(model);
			_uiModelHandler = UiModelHandler.getUiModelHandler();
		}

		public string DeviceModel
		{
			get { return _deviceModel; }
			private set { _deviceModel = value; }
		}

		public DeviceControllerPropertyInfo GetProperty(int propertyId)
		{
			// The table is keyed by the decimal string of the id. Because && binds tighter than
			// ||, null is returned when the entry is missing or not a Logic, or when both access
			// strings are "na".
			if (_modelLogicTable[propertyId.ToString()] is not ModelHandler.Logic deviceProperty
			    || deviceProperty.Access == PropNotAvaliableString
			    && deviceProperty.WsdlAccess == PropNotAvaliableString)
			{
				return null;
			}

			// The flag is true only when neither access string equals "rw"; for example, Access
			// "r" with WsdlAccess "rw" gives false.
			return new DeviceControllerPropertyInfo(deviceProperty.Access != DefaultAccessString
			                                        && deviceProperty.WsdlAccess != DefaultAccessString, deviceProperty.type);
		}

		public byte GetSupportedParameterType(int supportedParameterId)
		{
			string supportedType = _uiModelHandler.getSupportedType(supportedParameterId, DeviceModel);

			// A type string that is empty, non-numeric or outside 0–255 yields 0; for example,
			// "12" gives 12 and "300" gives 0.
			return string.IsNullOrEmpty(supportedType) || !byte.TryParse(supportedType, out byte res) ? (byte)0 : res;
		}

		public string[] GetSupportedParameters(int supportedParameterId)
		{
			string supportedType = _uiModelHandler.getSupportedType(supportedParameterId, DeviceModel);
			if (string.IsNullOrEmpty(supportedType))
			{
				return null;
			}

			ArrayList parameters = _uiModelHandler.getSupportedParameter(supportedParameterId, supportedType);

			// A null list from the handler gives null; every entry is cast to string, so a
			// non-string entry throws InvalidCastException.
			return parameters?.Cast<string>().ToArray();
		}

		public DeviceFunctionType GetFunctionType()
		{
			// An unparsable or missing type for this id maps to the enum value 0.
			return (DeviceFunctionType)GetSupportedParameterType(FunctionTypeParameterId);
		}
	}
}
