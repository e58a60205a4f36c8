// Stand-in printer: deleting the certificate of a device certificate area and assigning areas to protocols (certificate management service), on the areas that SoapCertificates.cs keeps.
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// delete_ca_issued_certificate empties the installation area it names (with its protocols);
    /// an empty area answers CERTIFICATE_NOT_EXIST_ERROR. assign_device_certificate_to_protocol
    /// takes an information entry per area (certificate: the area, protocol: each protocol, NONE
    /// for none) and keeps the area's protocols as given, which the certificate status lists as
    /// its assignment_protocol entries.
    /// </summary>
    internal sealed partial class SoapServer
    {
        private readonly Dictionary<string, List<string>> _assignedProtocols = new Dictionary<string, List<string>>();

        private void AddCertificateAreaOperations()
        {
            Operations["setting/certificate_management/delete_ca_issued_certificate"] = (request, token) => DeleteCertificate(request);
            Operations["setting/certificate_management/assign_device_certificate_to_protocol"] = (request, token) => AssignProtocols(request);
        }

        private IEnumerable<XElement> DeleteCertificate(XElement request)
        {
            var area = Child(request, "installation_area") ?? string.Empty;
            bool removed;
            lock (_certificates)
            {
                removed = _certificates.Remove(area);
                _assignedProtocols.Remove(area);
            }

            Console.WriteLine($"certificate of {area} {(removed ? "deleted" : "not there")}");
            return Answer(request, ("result", removed ? "OK" : "CERTIFICATE_NOT_EXIST_ERROR"));
        }

        private IEnumerable<XElement> AssignProtocols(XElement request)
        {
            var entries = request.Elements().Where(e => e.Name.LocalName == "information").ToList();
            lock (_certificates)
            {
                if (entries.Count == 0 || entries.Any(e => !DeviceAreas.Contains(Child(e, "certificate"))))
                {
                    return Answer(request, ("result", "INVALID_VALUE_ERROR"));
                }

                foreach (var entry in entries)
                {
                    _assignedProtocols[Child(entry, "certificate")] = entry.Elements().Where(e => e.Name.LocalName == "protocol" && e.Value != "NONE").Select(e => e.Value).ToList();
                }
            }

            Console.WriteLine($"protocols assigned: {string.Join("; ", entries.Select(e => Child(e, "certificate") + " " + string.Join(",", e.Elements().Where(p => p.Name.LocalName == "protocol").Select(p => p.Value))))}");
            return Answer(request, ("result", "OK"));
        }

        private IEnumerable<XElement> AssignedProtocols(string area, XNamespace ns)
        {
            return _assignedProtocols.TryGetValue(area, out var protocols) ? protocols.Select(p => new XElement(ns + "assignment_protocol", p)).ToList() : new List<XElement>();
        }
    }
}
