using VELRITIX.AccessDevice.DeviceRegistration.Models;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies
{
    /// <summary>
    /// Points a generated SOAP service URL (local placeholder endpoint) at the device, on port
    /// 9091 over SSL and 9090 otherwise.
    /// </summary>
    internal static class WsdlDeviceStrategy
    {
        private const string LocalEndpoint = "http://127.0.0.1:9090";

        public static string GetUrl(RegistrationDevice device, string serviceUrl, bool useSsl)
        {
            return serviceUrl.Replace(LocalEndpoint, $"{DeviceStrategy.GetUrl(device, useSsl)}:{(useSsl ? 9091 : 9090)}");
        }
    }
}
