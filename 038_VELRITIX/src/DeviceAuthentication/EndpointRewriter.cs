/*
 * Redirects a fixed local endpoint in text to a device's address.
 */
using VELRITIX.AccessDevice.DeviceRegistration.Models;

namespace DeviceAuthentication
{
    internal static class EndpointRewriter
    {
        public static string ReplaceLocalEndpoint(RegistrationDevice device, string text, bool useSsl)
        {
            return text.Replace(oldValue: "http://127.0.0.1:9090", newValue: $"{DeviceEndpoint.BuildUrl(device, useSsl)}:{(useSsl ? 9091 : 9090)}");
        }
    }
}
