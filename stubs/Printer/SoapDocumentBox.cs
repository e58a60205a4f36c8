// Stand-in printer: the document boxes on its hard disk, on its SOAP side (the box information service, which 039's WC3 document box controller reads and writes), kept in memory.
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// The device's document boxes, each the information entry it was added with (common: name,
    /// number, owner, permission, type; password, auto delete, overwrite, quota), at the start one
    /// user box. A box is named by its type and number (identification_information); a box with a
    /// password opens only to that password (else AUTHENTICATION_ERROR). create_box_enumeration
    /// takes a snapshot of the boxes of one type, which get_box_information answers in one page
    /// (common and access_permission, on for a box with a password), destroy_box_enumeration
    /// forgets it; get_detail_box_information answers a box's entry with its used size;
    /// add_box keeps the entry under the number it names or the lowest free number of its type
    /// (a number in use: BOX_DUPLICATION); delete_box removes the boxes it names and reports each
    /// one it cannot remove; get_user_box_maximum_quota_size answers the hard disk's quota for a
    /// user box. The boxes hold no documents (the stand-in scans and receives nothing), so a
    /// box's document enumeration is empty. Results are answered as SUCCESS. No session is needed
    /// (the device asks for no authentication).
    /// </summary>
    internal sealed partial class SoapServer
    {
        // The largest quota a user box can have, in the unit of quota_size (1024 per megabyte): 30000 MB.
        private const int UserBoxMaximumQuota = 30000 * 1024;

        private readonly List<XElement> _boxes = new List<XElement>
        {
            new XElement("information",
                new XElement("common", new XElement("name", "Scans"), new XElement("number", 1), new XElement("owner", "Admin"),
                    new XElement("owner_type", "Item_USER"), new XElement("permission_setting", "all_user"), new XElement("type", "USER_BOX")),
                new XElement("password", string.Empty), new XElement("auto_document_delete", "off"), new XElement("over_write", "off"), new XElement("quota_size", 0)),
        };

        private void AddDocumentBoxOperations()
        {
            const string service = "setting/box_information/";
            Operations[service + "create_box_enumeration"] = (request, token) => BoxEnumeration(request);
            Operations[service + "get_box_information"] = (request, token) => NextPage(request, "SUCCESS", "SUCCESS");
            Operations[service + "destroy_box_enumeration"] = (request, token) => CloseEnumeration(request, "SUCCESS", "INVALID_VALUE_ERROR");
            Operations[service + "get_detail_box_information"] = (request, token) => BoxDetails(request);
            Operations[service + "add_box"] = (request, token) => AddBox(request);
            Operations[service + "delete_box"] = (request, token) => DeleteBoxes(request);
            Operations[service + "get_user_box_maximum_quota_size"] = (request, token) =>
                Answer(request, ("result", "SUCCESS"), ("size", UserBoxMaximumQuota.ToString()));
            Operations[service + "create_document_enumeration"] = (request, token) => DocumentEnumeration(request);
            Operations[service + "get_document_information"] = (request, token) => NextPage(request, "SUCCESS", "SUCCESS");
            Operations[service + "destroy_document_enumeration"] = (request, token) => CloseEnumeration(request, "SUCCESS", "INVALID_VALUE_ERROR");
        }

        private IEnumerable<XElement> BoxEnumeration(XElement request)
        {
            var type = Child(request, "type");
            List<XElement> boxes;
            lock (_boxes)
            {
                boxes = _boxes.Where(box => BoxField(box, "type") == type)
                    .Select(box => Qualify(new XElement("information", box.Element("common"),
                        new XElement("access_permission", string.IsNullOrEmpty(box.Element("password")?.Value) ? "off" : "on")), request.Name.Namespace))
                    .ToList();
            }

            return Answer(request, ("result", "SUCCESS"), ("enumeration", OpenEnumeration(boxes, boxes.Count)));
        }

        private IEnumerable<XElement> BoxDetails(XElement request)
        {
            var ns = request.Name.Namespace;
            var details = new List<XElement>();
            lock (_boxes)
            {
                foreach (var identification in Identifications(request))
                {
                    var (box, result) = OpenBox(identification);
                    if (box == null)
                    {
                        return Answer(request, ("result", result));
                    }

                    var detail = Qualify(box, ns);
                    detail.Name = ns + "detail_information";
                    detail.Add(new XElement(ns + "used_size", 0));
                    details.Add(detail);
                }
            }

            return Answer(request, ("result", "SUCCESS")).Concat(details).ToList();
        }

        private IEnumerable<XElement> AddBox(XElement request)
        {
            var information = request.Elements().FirstOrDefault(e => e.Name.LocalName == "information");
            if (information?.Elements().FirstOrDefault(e => e.Name.LocalName == "common") == null)
            {
                return Answer(request, ("result", "SETTING_VALUE_ERROR"));
            }

            var box = Qualify(information, XNamespace.None);
            var common = box.Element("common");
            var type = BoxField(box, "type") ?? Child(request, "type");
            common.SetElementValue("type", type);
            lock (_boxes)
            {
                var numbers = _boxes.Where(b => BoxField(b, "type") == type).Select(b => int.Parse(BoxField(b, "number"))).ToList();
                int.TryParse(common.Element("number")?.Value, out var number);
                if (numbers.Contains(number))
                {
                    return Answer(request, ("result", "BOX_DUPLICATION"));
                }

                if (number < 1)
                {
                    number = Enumerable.Range(1, numbers.Count + 1).First(n => !numbers.Contains(n));
                }

                common.SetElementValue("number", number);
                _boxes.Add(box);
            }

            Console.WriteLine($"add box {type} {common.Element("number").Value} {common.Element("name")?.Value}");
            return Answer(request, ("result", "SUCCESS"));
        }

        private IEnumerable<XElement> DeleteBoxes(XElement request)
        {
            var ns = request.Name.Namespace;
            var errors = new List<XElement>();
            lock (_boxes)
            {
                foreach (var identification in Identifications(request))
                {
                    var (box, result) = OpenBox(identification);
                    if (box == null)
                    {
                        errors.Add(new XElement(ns + "error_information",
                            new XElement(ns + "box_id", new XElement("type", Child(identification, "type")), new XElement("number", Child(identification, "number"))),
                            new XElement(ns + "result", result)));
                        continue;
                    }

                    _boxes.Remove(box);
                    Console.WriteLine($"delete box {BoxField(box, "type")} {BoxField(box, "number")} {BoxField(box, "name")}");
                }
            }

            return Answer(request, ("result", errors.Count == 0 ? "SUCCESS" : "INDIVIDUAL_ERROR")).Concat(errors).ToList();
        }

        private IEnumerable<XElement> DocumentEnumeration(XElement request)
        {
            lock (_boxes)
            {
                var (box, result) = OpenBox(Identifications(request).FirstOrDefault());
                return box == null
                    ? Answer(request, ("result", result))
                    : Answer(request, ("result", "SUCCESS"), ("enumeration", OpenEnumeration(Enumerable.Empty<XElement>(), 1)));
            }
        }

        private static IEnumerable<XElement> Identifications(XElement request)
        {
            return request.Elements().Where(e => e.Name.LocalName == "identification_information");
        }

        /// <summary>The box an identification names, if its password opens it; else the result that says why not.</summary>
        private (XElement Box, string Result) OpenBox(XElement identification)
        {
            var box = identification == null ? null : _boxes.FirstOrDefault(b =>
                BoxField(b, "type") == Child(identification, "type") && BoxField(b, "number") == Child(identification, "number"));
            if (box == null)
            {
                return (null, "SPECIFIED_BOX_DOES_NOT_EXIT");
            }

            var password = box.Element("password")?.Value;
            return string.IsNullOrEmpty(password) || password == Child(identification, "password") ? (box, "SUCCESS") : (null, "AUTHENTICATION_ERROR");
        }

        private static string BoxField(XElement box, string name)
        {
            return box.Element("common")?.Element(name)?.Value;
        }
    }
}
