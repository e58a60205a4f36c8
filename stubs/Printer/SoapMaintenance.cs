// Stand-in printer: the maintenance service of its SOAP side (service information, and the registration with the remote maintenance manager at the address it is given, which it makes there itself) and the device setting service's network setting capability and set_network_setting.
using System.Net.Http;
using System.Text;
using System.Xml.Linq;
using Lextm.SharpSnmpLib;

namespace Stubs.Printer
{
    /// <summary>
    /// get_service_information answers the model name and system firmware. register_to_maintenance_manager
    /// registers the device with the manager at the url it is given, as the DORDALIX cloud takes a
    /// device (its stand-in, stubs/DordalixCloud): a token from url/api/auth/token (the serial
    /// number as client id; the access code, or the user name and password, as credential), then the
    /// device's entry (serial number as device id, model name) posted to url/api/devices, whose
    /// answer gives the device its own token. The result is SUCCESS when the manager took the
    /// device, HTTP_COMMUNICATION_ERROR when it did not. unregister_from_maintenance_manager
    /// deletes the entry there (mode delete) with that token. check_maintenance_manager_registration_status
    /// answers REGS_ESTABLISH while the device is registered, else REGS_NOREGI. The device asks for
    /// no authentication, so no session is needed. get_network_setting_capability answers SUCCESS
    /// for the HTTP proxy, the one network setting entry the device holds; set_network_setting keeps
    /// the entries it holds as set, which get_network_setting (SoapNetworkSettings.cs) answers. The
    /// system settings' remote maintenance entry is also read and set under the type REMOTE_MAINTENANCE.
    /// </summary>
    internal sealed partial class SoapServer
    {
        private static readonly HttpClient Cloud = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private static readonly ObjectIdentifier SerialNumber = new ObjectIdentifier("1.3.6.1.2.1.43.5.1.1.17.1");
        private static readonly ObjectIdentifier ModelName = new ObjectIdentifier("1.3.6.1.2.1.25.3.2.1.3.1");
        private static readonly ObjectIdentifier SystemFirmware = new ObjectIdentifier("1.3.6.1.4.1.1347.43.99.1.1.1");
        private readonly object _maintenance = new object();
        // The manager the device is registered with, and the token the manager gave the device.
        private (string Url, string Token)? _maintenanceManager;

        private void AddMaintenanceOperations()
        {
            Operations["information/maintenance/get_service_information"] = (request, token) =>
                Answer(request, ("result", "SUCCESS"), ("version", _mib.Get(SystemFirmware)?.ToString()), ("model_name", _mib.Get(ModelName)?.ToString()));
            Operations["information/maintenance/check_maintenance_manager_registration_status"] = (request, token) =>
                Answer(request, ("result", "SUCCESS"), ("registration_status", _maintenanceManager == null ? "REGS_NOREGI" : "REGS_ESTABLISH"));
            Operations["information/maintenance/register_to_maintenance_manager"] = (request, token) => RegisterToManager(request);
            Operations["information/maintenance/unregister_from_maintenance_manager"] = (request, token) => UnregisterFromManager(request);
            Operations["setting/device_setting/get_network_setting_capability"] = (request, token) =>
                Answer(request, ("result", (Child(request, "type") ?? string.Empty).Equals("http_proxy", StringComparison.OrdinalIgnoreCase) ? "SUCCESS" : "NOT_SUPPORTED_ERROR"));
            Operations["setting/device_setting/set_network_setting"] = (request, token) => SetNetworkSetting(request);
            // The registration names the remote maintenance entry REMOTE_MAINTENANCE and takes the
            // result SUCCESS, where the remote services name it remote_maintenance_setting and take
            // normal: the device answers that spelling of the type with its word.
            foreach (var key in new[] { "setting/device_setting/get_system_setting", "setting/device_setting/set_system_setting" })
            {
                var answer = Operations[key];
                Operations[key] = (request, token) => Child(request, "type") != "REMOTE_MAINTENANCE"
                    ? answer(request, token)
                    : answer(RemoteMaintenanceSetting(request), token).Select(e => e.Name.LocalName == "result" && e.Value == "normal" ? new XElement(e.Name, "SUCCESS") : e).ToList();
            }
        }

        /// <summary>The request with the remote maintenance entry's type as the settings are kept under it.</summary>
        private static XElement RemoteMaintenanceSetting(XElement request)
        {
            var copy = new XElement(request);
            copy.Elements().First(e => e.Name.LocalName == "type").Value = "remote_maintenance_setting";
            return copy;
        }

        private IEnumerable<XElement> SetNetworkSetting(XElement request)
        {
            var entries = request.Elements().FirstOrDefault(e => e.Name.LocalName == "information")?.Elements().ToList() ?? new List<XElement>();
            lock (_networkSettings)
            {
                if (entries.Count == 0 || entries.Any(entry => !_networkSettings.ContainsKey(entry.Name.LocalName)))
                {
                    return Answer(request, ("result", "invalid_type"));
                }

                entries.ForEach(entry => _networkSettings[entry.Name.LocalName] = new XElement(entry));
            }

            Console.WriteLine($"set {string.Join(", ", entries.Select(e => e.ToString(SaveOptions.DisableFormatting)))}");
            return Answer(request, ("result", "normal"));
        }

        private IEnumerable<XElement> RegisterToManager(XElement request)
        {
            var url = Child(request, "url")?.TrimEnd('/');
            var credential = request.Elements().FirstOrDefault(e => e.Name.LocalName == "remote_maintenance_credential");
            var serial = _mib.Get(SerialNumber)?.ToString();
            lock (_maintenance)
            {
                if (_maintenanceManager != null)
                {
                    return Answer(request, ("result", "OVERLAPPED_REGISTRATION"));
                }

                try
                {
                    var signIn = new XElement("request", new XElement("client-id", serial),
                        (credential?.Elements() ?? Enumerable.Empty<XElement>()).Select(e => new XElement(e.Name.LocalName == "access_code" ? "code" : e.Name.LocalName, e.Value)));
                    var access = Post(url + "/api/auth/token", null, serial, signIn).Element("access-token")?.Value;
                    var device = new XElement("request", new XElement("device", new XElement("device_id", serial),
                        new XElement("serial_number", serial), new XElement("model_name", _mib.Get(ModelName)?.ToString())));
                    _maintenanceManager = (url, Post(url + "/api/devices", access, serial, device).Element("access-token")?.Value);
                }
                catch (Exception e)
                {
                    Console.WriteLine($"maintenance manager {url}: registration refused: {e.Message}");
                    return Answer(request, ("result", "HTTP_COMMUNICATION_ERROR"));
                }
            }

            Console.WriteLine($"registered with the maintenance manager {url} as {serial}");
            return Answer(request, ("result", "SUCCESS"));
        }

        private IEnumerable<XElement> UnregisterFromManager(XElement request)
        {
            var serial = _mib.Get(SerialNumber)?.ToString();
            lock (_maintenance)
            {
                if (_maintenanceManager == null)
                {
                    return Answer(request, ("result", "NON_REGISTRATION_ERROR"));
                }

                var (url, token) = _maintenanceManager.Value;
                try
                {
                    Post(url + "/api/devices?mode=delete", token, serial, new XElement("request", new XElement("device", new XElement("device_id", serial))));
                }
                catch (Exception e)
                {
                    Console.WriteLine($"maintenance manager {url}: unregistration refused: {e.Message}");
                    return Answer(request, ("result", "HTTP_COMMUNICATION_ERROR"));
                }

                _maintenanceManager = null;
                Console.WriteLine($"unregistered from the maintenance manager {url}");
            }

            return Answer(request, ("result", "SUCCESS"));
        }

        /// <summary>Posts the body as the manager's clients do; the answer's root, or an empty one.</summary>
        private static XElement Post(string url, string token, string client, XElement body)
        {
            using var message = new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(body.ToString(), Encoding.UTF8, "application/xml") };
            if (token != null)
            {
                message.Headers.TryAddWithoutValidation("Authorization", $"VelvirelAuth access-token=\"{token}\", client-id=\"{client}\"");
            }

            using var response = Cloud.Send(message);
            response.EnsureSuccessStatusCode();
            var text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            return string.IsNullOrEmpty(text) ? new XElement("response") : XElement.Parse(text);
        }
    }
}
