using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using LocalDeviceAgent;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    ///     Device controller for a printer attached by USB to a PC that runs the local device agent.
    ///     Every call goes to the agent's web service on that PC (port 9000), naming the printer by
    ///     its serial number. The agent knows the model itself, so the model name is not kept.
    /// </summary>
    public class UsbDeviceController : IDeviceController
    {
        /// <summary>
        /// Property ID of the device state text.
        /// </summary>
        private const int DEVICE_STATE_PROPERTY_ID = 5001;

        private const string AGENT_ADDRESS_FORMAT = "http://{0}:9000/Jalrovik/LDA/";

        private readonly string ipAddress;
        private readonly string serialNumber;

        public UsbDeviceController(string modelName, string ipAddress, string serialNumber)
        {
            this.ipAddress = ipAddress;
            this.serialNumber = serialNumber;
        }

        public string IpAddress
        {
            get { return ipAddress; }
        }

        /// <summary>
        /// The serial numbers of the printers the agent at the address serves.
        /// </summary>
        public static async Task<string[]> GetDevicesSerialNumbers(string ipAddress)
        {
            LDAServiceClient client = CreateClient(ipAddress);
            try
            {
                EnumeratePrintersResponse response = await client.EnumeratePrintersAsync(new EnumeratePrintersRequest());
                return response?.EnumeratePrintersResult ?? new string[0];
            }
            finally
            {
                await client.CloseAsync();
            }
        }

        public object GetProperty(int propID)
        {
            return GetProperty(propID, null);
        }

        public object GetProperty(int propID, Hashtable additionalParams)
        {
            return Call(client => client.GetPropertyAsync(new GetPropertyRequest(serialNumber, propID, ToParameters(additionalParams))),
                response => response?.GetPropertyResult);
        }

        public object SetProperty(int propID, object val)
        {
            return SetProperty(propID, val, null);
        }

        public object SetProperty(int propID, object val, Hashtable additionalParams)
        {
            return Call(client => client.SetPropertyAsync(new SetPropertyRequest(serialNumber, propID, Convert.ToString(val), ToParameters(additionalParams))),
                response => response?.SetPropertyResult);
        }

        public List<object> SetProperties(Dictionary<int, object> props)
        {
            return SetProperties(props, null);
        }

        public List<object> SetProperties(Dictionary<int, object> props, Dictionary<int, Hashtable> additionalParams)
        {
            var results = new List<object>();
            foreach (KeyValuePair<int, object> prop in props)
            {
                Hashtable param = null;
                additionalParams?.TryGetValue(prop.Key, out param);
                results.Add(SetProperty(prop.Key, prop.Value, param));
            }
            return results;
        }

        public void ClearCache()
        {
            LDAServiceClient client = CreateClient(ipAddress);
            try
            {
                client.ClearCacheAsync(new ClearCacheRequest(serialNumber, null)).GetAwaiter().GetResult();
            }
            finally
            {
                client.CloseAsync().GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// The agent keeps the printer awake itself; a printer it cannot read cannot be woken.
        /// </summary>
        public void WakeUp()
        {
            if (GetProperty(DEVICE_STATE_PROPERTY_ID) is RequestResult res && res.isError())
                throw new DeviceControllerCannotWakeUpException("Device " + serialNumber + " at " + ipAddress + " does not answer.");
        }

        public VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus GetDeviceStatus()
        {
            var res = GetProperty(DEVICE_STATE_PROPERTY_ID) as RequestResult;
            if (res == null || res.isError() || string.IsNullOrEmpty(res.StringValue))
                return VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.NotConnected;
            return VELRITIX.Utility.DomainModel.Device.DeviceStatuses.Map(res.StringValue);
        }

        /// <summary>
        /// Runs one agent call. A null answer is an error whose code the agent gives by
        /// GetLastError.
        /// </summary>
        private RequestResult Call<T>(Func<LDAServiceClient, Task<T>> call, Func<T, string> value)
        {
            LDAServiceClient client = CreateClient(ipAddress);
            try
            {
                string result = value(call(client).GetAwaiter().GetResult());
                if (result != null)
                    return new RequestResult(result);
                GetLastErrorResponse error = client.GetLastErrorAsync(new GetLastErrorRequest(serialNumber)).GetAwaiter().GetResult();
                return new ErrorResult(error?.GetLastErrorResult ?? Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            finally
            {
                client.CloseAsync().GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Extra parameters go to the agent as "key=value" pairs separated by ';'.
        /// </summary>
        private static string ToParameters(Hashtable additionalParams)
        {
            if (additionalParams == null || additionalParams.Count == 0)
                return null;
            var pairs = new List<string>();
            foreach (DictionaryEntry entry in additionalParams)
                pairs.Add(entry.Key + "=" + entry.Value);
            return string.Join(";", pairs);
        }

        private static LDAServiceClient CreateClient(string ipAddress)
        {
            return new LDAServiceClient(LDAServiceClient.EndpointConfiguration.BasicHttpBinding_ILDAService, string.Format(AGENT_ADDRESS_FORMAT, ipAddress));
        }
    }
}
