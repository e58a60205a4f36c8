// Stand-in printer: the network settings of its SOAP device setting service (get_network_setting), answered by the entry type asked.
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// get_network_setting answers by the entry type asked. An entry the device holds (the HTTP
    /// proxy, off at its start; its type named in either spelling, http_proxy or HTTP_PROXY) is
    /// answered with the result normal and the entry under information, as the remote services
    /// settings read it. Every other type is answered OK with no entry, as the certificate
    /// controller's capability and administrator checks take it.
    /// </summary>
    internal sealed partial class SoapServer
    {
        private readonly Dictionary<string, XElement> _networkSettings = new Dictionary<string, XElement>
        {
            ["http_proxy"] = new XElement("http_proxy",
                new XElement("proxy_mode", "off"),
                new XElement("proxy_auto_configuration_script", new XElement("script_enable", "off")),
                new XElement("proxy_auto_detect_setting", "off")),
        };

        private void AddNetworkSettingOperations()
        {
            Operations["setting/device_setting/get_network_setting"] = (request, token) => GetNetworkSetting(request);
        }

        private IEnumerable<XElement> GetNetworkSetting(XElement request)
        {
            var ns = request.Name.Namespace;
            lock (_networkSettings)
            {
                return _networkSettings.TryGetValue((Child(request, "type") ?? string.Empty).ToLowerInvariant(), out var entry)
                    ? new[] { new XElement(ns + "result", "normal"), new XElement(ns + "information", Qualify(entry, ns)) }
                    : Answer(request, ("result", "OK"));
            }
        }
    }
}
