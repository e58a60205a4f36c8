// Stand-in printer: the media catalog on its SOAP side (the device control service's media profiles, which 043's media catalog controller reads), kept in memory.
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// The media profiles (media groups) the device holds: one plain paper group at its start,
    /// each kept as its profile_information (the groups added are kept as sent, SoapMediaCatalog.cs).
    /// A read is an enumeration: create_media_profile_enumeration opens one, each
    /// get_media_profile_information answers the profiles with the end of the sequence
    /// (success_sequence_end, the result 043 reads), destroy_media_profile_enumeration closes it.
    /// </summary>
    internal sealed partial class SoapServer
    {
        private readonly List<XElement> _mediaProfiles = new List<XElement>
        {
            new XElement("profile_information", new XElement("id", 1),
                new XElement("group_information", new XElement("id", 1), new XElement("attribute", new XElement("name", "Plain 80"))),
                new XElement("size_attribute", new XElement("size_name", "A4"), new XElement("dimension_x", 210), new XElement("dimension_y", 297), new XElement("dimension_unit", "MILLI")),
                new XElement("media_attribute", new XElement("name", "Plain 80")),
                new XElement("engine_attribute")),
        };

        private void AddMediaProfileOperations()
        {
            Operations["information/device_control/create_media_profile_enumeration"] = (request, token) => OpenEnumeration(request, "success");
            Operations["information/device_control/get_media_profile_information"] = (request, token) => Profiles(request, _mediaProfiles);
            Operations["information/device_control/destroy_media_profile_enumeration"] = (request, token) => CloseEnumeration(request, "success", "invalid_parameter");
        }

        private IEnumerable<XElement> OpenEnumeration(XElement request, string success)
        {
            return Answer(request, ("result", success), ("enumeration", OpenEnumeration(Enumerable.Empty<XElement>(), 1)));
        }

        private IEnumerable<XElement> Profiles(XElement request, List<XElement> profiles)
        {
            if (!Enumerating(request))
            {
                return Answer(request, ("result", "invalid_parameter"));
            }

            lock (profiles)
            {
                return Answer(request, ("result", "success_sequence_end")).Concat(profiles.Select(p => Qualify(p, request.Name.Namespace))).ToList();
            }
        }

        private IEnumerable<XElement> CloseEnumeration(XElement request, string success, string unknown)
        {
            return Answer(request, ("result", EndEnumeration(Child(request, "enumeration")) ? success : unknown));
        }
    }
}
