// Stand-in printer: the option kits on its SOAP side (the kits the device information service lists and the device control service describes), kept in memory.
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// Two option kits, an Internet FAX kit (installed) and a data security kit (not installed);
    /// the result code (SMFP_SMFP_RESULT_SUCCESS) and the kit's state (Enable, Disable) are the
    /// names that 045's optional function controller reads. No session is needed (the device asks
    /// for no authentication).
    /// </summary>
    internal sealed partial class SoapServer
    {
        private readonly Dictionary<string, string> _optionKits = new Dictionary<string, string> { ["IFAX_KIT"] = "INSTALLED", ["SECURITY_KIT"] = "NOT_INSTALLED" };

        private void AddOptionKitOperations()
        {
            Operations["information/device_information/get_device_functionality_information"] = (request, token) => OptionKitList(request);
            Operations["information/device_control/get_option_kit_information"] = (request, token) => OptionKit(request);
        }

        private IEnumerable<XElement> OptionKitList(XElement request)
        {
            var ns = request.Name.Namespace;
            return Answer(request, ("result", "SMFP_SMFP_RESULT_SUCCESS")).Append(new XElement(ns + "information",
                _optionKits.Select(kit => new XElement(ns + "option_kit_information", new XElement(ns + "type", kit.Key), new XElement(ns + "status", kit.Value))))).ToList();
        }

        private IEnumerable<XElement> OptionKit(XElement request)
        {
            var ns = request.Name.Namespace;
            return !_optionKits.TryGetValue(Child(request, "type") ?? string.Empty, out var status)
                ? Answer(request, ("result", "NOT_SUPPORTED_ERROR"))
                : Answer(request, ("result", "SMFP_SMFP_RESULT_SUCCESS")).Append(new XElement(ns + "information",
                    new XElement(ns + "status", status == "INSTALLED" ? "Enable" : "Disable"), new XElement(ns + "remaining_trial_counters", "0"))).ToList();
        }
    }
}
