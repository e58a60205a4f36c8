// Stand-in printer: the media catalog on its SOAP side (the device control service's media profiles, which 043's media catalog controller reads), kept in memory.
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// The media profiles (media groups) the device holds: one plain paper group at its start. A
    /// read is an enumeration: create_media_profile_enumeration opens one, each
    /// get_media_profile_information answers the profiles with the end of the sequence
    /// (success_sequence_end, the result 043 reads), destroy_media_profile_enumeration closes it.
    /// </summary>
    internal sealed partial class SoapServer
    {
        private readonly List<(string Id, string Name, string Size, string X, string Y)> _mediaProfiles = new List<(string, string, string, string, string)>
        {
            ("1", "Plain 80", "A4", "210", "297"),
        };

        private void AddMediaProfileOperations()
        {
            Operations["information/device_control/create_media_profile_enumeration"] = (request, token) => OpenEnumeration(request, "success");
            Operations["information/device_control/get_media_profile_information"] = (request, token) => MediaProfiles(request);
            Operations["information/device_control/destroy_media_profile_enumeration"] = (request, token) => CloseEnumeration(request, "success", "invalid_parameter");
        }

        private IEnumerable<XElement> OpenEnumeration(XElement request, string success)
        {
            return Answer(request, ("result", success), ("enumeration", OpenEnumeration(Enumerable.Empty<XElement>(), 1)));
        }

        private IEnumerable<XElement> MediaProfiles(XElement request)
        {
            var ns = request.Name.Namespace;
            if (!Enumerating(request))
            {
                return Answer(request, ("result", "invalid_parameter"));
            }

            return Answer(request, ("result", "success_sequence_end")).Concat(_mediaProfiles.Select(p => new XElement(ns + "profile_information",
                new XElement(ns + "id", p.Id),
                new XElement(ns + "group_information", new XElement(ns + "id", p.Id), new XElement(ns + "attribute", new XElement(ns + "name", p.Name))),
                new XElement(ns + "size_attribute", new XElement(ns + "size_name", p.Size), new XElement(ns + "dimension_x", p.X), new XElement(ns + "dimension_y", p.Y), new XElement(ns + "dimension_unit", "MILLI")),
                new XElement(ns + "media_attribute", new XElement(ns + "name", p.Name)),
                new XElement(ns + "engine_attribute")))).ToList();
        }

        private IEnumerable<XElement> CloseEnumeration(XElement request, string success, string unknown)
        {
            return Answer(request, ("result", EndEnumeration(Child(request, "enumeration")) ? success : unknown));
        }
    }
}
