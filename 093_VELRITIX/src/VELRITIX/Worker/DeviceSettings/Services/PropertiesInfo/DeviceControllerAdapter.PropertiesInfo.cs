/*
 * Answers property questions for one device model from two sources: a logic table loaded once for
 * that model in the constructor, and the shared UI-model handler, which is queried on each call
 * with the model name. GetProperty turns a table entry's two access modes into a read-only flag
 * plus the type. The supported-parameter methods first look up a type text. They either parse that
 * text into a byte or use it to fetch the matching parameter list. GetFunctionType reuses the byte
 * path with one fixed supported-parameter id.
 */
using System;
using System.Collections;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo
{
    internal class DeviceControllerAdapter : IDeviceControllerAdapter
    {
        /// <summary>
        /// Supported-parameter id that GetFunctionType reads through GetSupportedParameterType.
        /// </summary>
        private const int DeviceFunctionTypeSPID = 7175;
        /// <summary>
        /// Access text that marks a mode as absent; string == compares case-sensitively, so "NA"
        /// would not match.
        /// </summary>
        private const string NA = "na";
        private const string RW = "rw";
        /// <summary>
        /// Keyed by the property id as decimal text; GetProperty expects ModelHandler.Logic values.
        /// </summary>
        private readonly Hashtable _deviceLogicTable;
        private readonly UiModelHandler _uiModelHandler;

        /// <summary>
        /// The model name must be non-blank; the logic table is loaded here once, so each
        /// GetProperty call is only a lookup.
        /// </summary>
        public DeviceControllerAdapter(string deviceModel)
        {
            if (string.IsNullOrWhiteSpace(deviceModel))
            {
                throw new ArgumentNullException(nameof(deviceModel));
            }

            DeviceModel = deviceModel;

            var modelHandler = ModelHandler.getModelHandler();
            var model = modelHandler.getModel(deviceModel);
            _deviceLogicTable = modelHandler.loadLogicTable(model);
            _uiModelHandler = UiModelHandler.getUiModelHandler();
        }

        public string DeviceModel { get; private set; }

        public DeviceControllerPropertyInfo GetProperty(int propertyId)
        {
            // The key is the id as text, so id 5184 looks up "5184"; a missing key or a value of
            // another type both give null.
            var path = _deviceLogicTable[propertyId.ToString()] as ModelHandler.Logic;
            // The property is hidden only when both modes are "na"; if either mode has access, the
            // property is reported.
            if (path == null || (path.Access == NA && path.WsdlAccess == NA))
            {
                return null;
            }

            // Read-only unless at least one mode is "rw": Access "ro" with WsdlAccess "rw" gives a
            // writable property.
            return new DeviceControllerPropertyInfo(path.Access != RW && path.WsdlAccess != RW, path.type);
        }

        public byte GetSupportedParameterType(int supportedParameterId)
        {
            var supportedType = _uiModelHandler.getSupportedType(supportedParameterId, DeviceModel);

            byte res;
            // Missing text, or text that is not a number from 0 to 255, gives 0: "12" gives 12,
            // while "256" or "x" gives 0.
            if (!string.IsNullOrEmpty(supportedType) && Byte.TryParse(supportedType, out res))
            {
                return res;
            }

            return 0;
        }

        public string[] GetSupportedParameters(int supportedParameterId)
        {
            var supportedType = _uiModelHandler.getSupportedType(supportedParameterId, DeviceModel);
            if (string.IsNullOrEmpty(supportedType))
            {
                return null;
            }

            // The type text found above selects which parameter list is fetched for the id.
            var supParameters = _uiModelHandler.getSupportedParameter(supportedParameterId, supportedType);
            if (supParameters == null)
            {
                return null;
            }

            // Cast<string> throws InvalidCastException if any element is not a string.
            return supParameters.Cast<string>().ToArray();
        }

        public DeviceFunctionType GetFunctionType()
        {
            // An unknown or unparsable type reaches the enum as 0.
            return (DeviceFunctionType)GetSupportedParameterType(DeviceFunctionTypeSPID);
        }
    }
}
