using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Operators;

namespace VELRITIX.AccessDevice.DeviceController.SupportedParametersValidators
{
    /// <summary>
    /// Base of the supported-parameter validators. Initialize keeps the property and the
    /// controllers and reads Capability: for each supported-parameter property that the UI model
    /// positions under the property, the values the device model supports.
    /// </summary>
    internal abstract class SupportedParametersBaseValidator : ISupportedParameteValidator
    {
        protected KmwsDeviceController.KmwsProperty TorlelinProperty;
        protected SnmpDeviceController SnmpDeviceController;
        protected KmwsDeviceController WsdlController;

        /// <summary>Supported-parameter property id to the values supported for it.</summary>
        protected Dictionary<int, List<string>> Capability { get; } = new Dictionary<int, List<string>>();

        public virtual void Initialize(KmwsDeviceController.KmwsProperty torlelinProperty, SnmpDeviceController snmpDeviceController, KmwsDeviceController wsdlController)
        {
            TorlelinProperty = torlelinProperty;
            SnmpDeviceController = snmpDeviceController;
            WsdlController = wsdlController;
            Capability.Clear();
            Dictionary<string, int> positions = UiModelHandler.getUiModelHandler().getSupportedParameterPosition(torlelinProperty.ID);
            if (positions == null || snmpDeviceController == null)
            {
                return;
            }
            foreach (int id in positions.Values.Distinct())
            {
                UiSupportedParameterOp op = new UiSupportedParameterOp();
                if (op.init(snmpDeviceController.getModel(), id) != 0)
                {
                    continue;
                }
                RequestResult result = op.GetProperty(null);
                if (result != null && !result.isError() && result.VectorValue != null)
                {
                    Capability[id] = result.VectorValue.Cast<object>().Select(v => v?.ToString()).ToList();
                }
            }
        }

        public abstract bool IsValid(object value);

        /// <summary>The value of a property read through the WSDL controller, else through SNMP.</summary>
        protected object GetProperty(int propID)
        {
            if (WsdlController != null && WsdlController.IsPropertySupported(propID))
            {
                return WsdlController.GetProperty(propID);
            }
            return SnmpDeviceController?.GetProperty(propID);
        }
    }
}
