using System.Collections.Generic;

namespace LDAService {
    /// <summary>
    /// The operations of ILDAService, each answered by the local device agent. Printers are named
    /// by their serial numbers, as the agent keys them.
    /// </summary>
    public class LocalDeviceAgentService : ILDAService {
        public List<string> EnumeratePrinters() {
            return new List<string>(LocalDeviceAgent.Instance.AvailableDevices.Keys);
        }

        public string GetProperty(string printerID, int propertyID, string additionalParameters) {
            return LocalDeviceAgent.Instance.GetProperty(printerID, propertyID);
        }

        public string SetProperty(string printerID, int propertyID, string value, string additionalParameters) {
            return LocalDeviceAgent.Instance.SetProperty(printerID, propertyID, value, additionalParameters);
        }

        public int GetLastError(string printerID) {
            return LocalDeviceAgent.Instance.GetLastError(printerID);
        }

        public void ClearCache(string printerID, string additionalParameters) {
            LocalDeviceAgent.Instance.ClearCache(printerID);
        }

        public List<int> GetSupportedProperties() {
            return LocalDeviceAgent.Instance.GetSupportedProperties();
        }
    }
}
