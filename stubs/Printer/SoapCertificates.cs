// Stand-in printer: the certificate side of its SOAP services (the certificate management service; the device settings service's get_network_setting, which its admin check calls, is in SoapNetworkSettings.cs), keeping imported certificates in memory.
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// The device certificate areas DEVICE_1..DEVICE_5: an import (PKCS#12 and its password) is read
    /// as a certificate with its key and kept in the area it names; the status lists every area,
    /// ACTIVE where one is kept, with the protocols assigned to
    /// it (SoapCertificateAreas.cs), and the view gives its certificate. The root areas ROOT_1..ROOT_5 hold
    /// none (INACTIVE).
    /// The device asks for no authentication (get_authentication_status answers OFF), so these calls
    /// need no session.
    /// </summary>
    internal sealed partial class SoapServer
    {
        private static readonly string[] DeviceAreas = { "DEVICE_1", "DEVICE_2", "DEVICE_3", "DEVICE_4", "DEVICE_5" };
        private readonly Dictionary<string, X509Certificate2> _certificates = new Dictionary<string, X509Certificate2>();

        private void AddCertificateOperations()
        {
            Operations["setting/certificate_management/get_device_certificate_status"] = (request, token) => CertificateStatus(request, token);
            Operations["setting/certificate_management/get_root_certificate_status"] = (request, token) => RootStatus(request);
            Operations["setting/certificate_management/import_ca_issued_certificate"] = (request, token) => ImportCertificate(request, token);
            Operations["setting/certificate_management/get_ca_issued_certificate_view_data"] = (request, token) => ViewCertificate(request, token);
        }

        private IEnumerable<XElement> CertificateStatus(XElement request, string token)
        {
            var ns = request.Name.Namespace;
            lock (_certificates)
            {
                return Answer(request, ("result", "OK")).Concat(DeviceAreas.Select(area => new XElement(ns + "information",
                    new XElement(ns + "installation_area", area),
                    new XElement(ns + "status", _certificates.ContainsKey(area) ? "ACTIVE" : "INACTIVE"),
                    AssignedProtocols(area, ns)))).ToList();
            }
        }

        private static IEnumerable<XElement> RootStatus(XElement request)
        {
            var ns = request.Name.Namespace;
            return Answer(request, ("result", "OK")).Concat(Enumerable.Range(1, 5).Select(i => new XElement(ns + "information",
                new XElement(ns + "installation_area", "ROOT_" + i), new XElement(ns + "status", "INACTIVE")))).ToList();
        }

        private IEnumerable<XElement> ImportCertificate(XElement request, string token)
        {
            var area = Child(request, "installation_area");
            if (!DeviceAreas.Contains(area))
            {
                return Answer(request, ("result", "INVALID_VALUE_ERROR"));
            }

            X509Certificate2 certificate;
            try
            {
                certificate = X509CertificateLoader.LoadPkcs12(Convert.FromBase64String(Child(request, "data") ?? string.Empty), Child(request, "password"));
            }
            catch (Exception e)
            {
                Console.WriteLine($"certificate refused: {e.Message}");
                return Answer(request, ("result", "UNABLE_TO_REGISTER_INVALID_CERT"));
            }

            if (certificate.NotAfter < DateTime.Now)
            {
                return Answer(request, ("result", "CERT_EXPIRED"));
            }

            lock (_certificates)
            {
                _certificates[area] = certificate;
            }

            Console.WriteLine($"certificate {certificate.Subject} ({certificate.Thumbprint}) imported to {area}");
            return Answer(request, ("result", "OK"));
        }

        private IEnumerable<XElement> ViewCertificate(XElement request, string token)
        {
            X509Certificate2 certificate = null;
            lock (_certificates)
            {
                _certificates.TryGetValue(Child(request, "installation_area") ?? string.Empty, out certificate);
            }

            return certificate == null
                ? Answer(request, ("result", "CERTIFICATE_NOT_EXIST_ERROR"))
                : Answer(request, ("result", "SUCCESS"), ("data", Convert.ToBase64String(certificate.Export(X509ContentType.Cert))));
        }

        private static string Child(XElement request, string name)
        {
            return request.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
        }
    }
}
