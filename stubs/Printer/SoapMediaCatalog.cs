// Stand-in printer: the rest of the media catalog on its SOAP side (media groups added, the size profiles read and added, the ICC profile files exported, as 043's media catalog controller calls them), kept in memory.
using System.Text;
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// add_media_profile_information and add_size_profile_information keep each profile_information
    /// as it was sent, in place of a kept profile of the same id. The size profiles: one fixed A4 at
    /// the start; a read is an enumeration as for the media profiles (SoapMediaProfiles.cs):
    /// create_size_profile_enumeration, get_size_profile_information answering them all with
    /// success_sequence_end, destroy_size_profile_enumeration closing it.
    /// get_export_file answers the files the device holds for the category asked (one ICC colour
    /// profile file of category cht), each as file name and base64 data.
    /// </summary>
    internal sealed partial class SoapServer
    {
        private readonly List<XElement> _sizeProfiles = new List<XElement>
        {
            new XElement("profile_information", new XElement("id", 1), new XElement("state", "SYNCED"),
                new XElement("size_attribute", new XElement("size_name", "A4"), new XElement("dimension_x", 210), new XElement("dimension_y", 297), new XElement("dimension_unit", "MILLI"))),
        };
        private readonly Dictionary<string, List<(string Name, byte[] Data)>> _exportFiles = new Dictionary<string, List<(string, byte[])>>
        {
            ["cht"] = new List<(string, byte[])> { ("IEP_MED_S1", Encoding.ASCII.GetBytes("Stand-in printer colour profile")) },
        };

        private void AddMediaCatalogOperations()
        {
            Operations["information/device_control/add_media_profile_information"] = (request, token) => AddProfiles(request, _mediaProfiles);
            Operations["information/device_control/create_size_profile_enumeration"] = (request, token) => OpenEnumeration(request, "success");
            Operations["information/device_control/get_size_profile_information"] = (request, token) => Profiles(request, _sizeProfiles);
            Operations["information/device_control/destroy_size_profile_enumeration"] = (request, token) => CloseEnumeration(request, "success", "invalid_parameter");
            Operations["information/device_control/add_size_profile_information"] = (request, token) => AddProfiles(request, _sizeProfiles);
            Operations["information/device_control/get_export_file"] = (request, token) => ExportFiles(request);
        }

        private IEnumerable<XElement> AddProfiles(XElement request, List<XElement> profiles)
        {
            var added = request.Elements().Where(e => e.Name.LocalName == "profile_information").ToList();
            lock (profiles)
            {
                foreach (var profile in added)
                {
                    profiles.RemoveAll(p => Child(p, "id") == Child(profile, "id"));
                    profiles.Add(new XElement(profile));
                }
            }

            Console.WriteLine($"{request.Name.LocalName} {string.Join(", ", added.Select(p => Child(p, "id")))}");
            return Answer(request, ("result", added.Count > 0 ? "success" : "invalid_parameter"));
        }

        private IEnumerable<XElement> ExportFiles(XElement request)
        {
            var ns = request.Name.Namespace;
            if (!_exportFiles.TryGetValue(Child(request, "category") ?? string.Empty, out var files))
            {
                return Answer(request, ("result", "invalid_parameter"));
            }

            return Answer(request, ("result", "success")).Concat(files.Select(f => new XElement(ns + "binary_data",
                new XElement(ns + "file_name", f.Name), new XElement(ns + "data", Convert.ToBase64String(f.Data))))).ToList();
        }
    }
}
