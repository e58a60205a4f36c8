// Stand-in printer: the address book on its SOAP side (the individual address book accounts the address book service adds and lists), kept in memory.
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// The individual address book accounts, kept as they were added. A list is read through an
    /// enumeration: create_..._enumeration takes a snapshot and the page size (number),
    /// get_..._list answers the next page with OK, or END with the last one, and
    /// destroy_..._enumeration forgets it. No session is needed (the device asks for no
    /// authentication).
    /// </summary>
    internal sealed partial class SoapServer
    {
        private const string Accounts = "individual_address_book_account_information";
        private readonly Dictionary<string, List<XElement>> _addressBook = new Dictionary<string, List<XElement>> { [Accounts] = new List<XElement>() };
        private readonly Dictionary<string, (Queue<XElement> Left, int Page)> _enumerations = new Dictionary<string, (Queue<XElement>, int)>();
        private int _lastEnumeration;

        private void AddAddressBookOperations()
        {
            Operations["setting/address_book/create_" + Accounts + "_enumeration"] = (request, token) => CreateEnumeration(request, Accounts);
            Operations["setting/address_book/get_" + Accounts + "_list"] = (request, token) => NextPage(request, Accounts);
            Operations["setting/address_book/destroy_" + Accounts + "_enumeration"] = (request, token) =>
                Answer(request, ("result", EndEnumeration(Child(request, "enumeration")) ? "OK" : "INVALID_VALUE_ERROR"));
            Operations["setting/address_book/add_" + Accounts] = (request, token) => AddEntries(request, Accounts);
        }

        private IEnumerable<XElement> CreateEnumeration(XElement request, string list)
        {
            lock (_addressBook)
            {
                var id = (++_lastEnumeration).ToString();
                int.TryParse(Child(request, "number"), out var page);
                _enumerations[id] = (new Queue<XElement>(_addressBook[list].Select(e => new XElement(e))), Math.Max(page, 1));
                return Answer(request, ("result", "OK"), ("enumeration", id));
            }
        }

        private IEnumerable<XElement> NextPage(XElement request, string list)
        {
            lock (_addressBook)
            {
                if (!_enumerations.TryGetValue(Child(request, "enumeration") ?? string.Empty, out var enumeration))
                {
                    return Answer(request, ("result", "INVALID_VALUE_ERROR"));
                }

                var ns = request.Name.Namespace;
                var page = new List<XElement>();
                while (page.Count < enumeration.Page && enumeration.Left.Count > 0)
                {
                    page.Add(Qualify(enumeration.Left.Dequeue(), ns));
                }

                return Answer(request, ("result", enumeration.Left.Count > 0 ? "OK" : "END")).Concat(page).ToList();
            }
        }

        private bool EndEnumeration(string enumeration)
        {
            lock (_addressBook)
            {
                return enumeration != null && _enumerations.Remove(enumeration);
            }
        }

        private IEnumerable<XElement> AddEntries(XElement request, string list)
        {
            var entries = request.Elements().Where(e => e.Name.LocalName == list).ToList();
            lock (_addressBook)
            {
                _addressBook[list].AddRange(entries.Select(e => new XElement(e)));
            }

            Console.WriteLine($"add {string.Join(", ", entries.Select(e => e.ToString(SaveOptions.DisableFormatting)))}");
            return Answer(request, ("result", entries.Count > 0 ? "OK" : "INVALID_VALUE_ERROR"));
        }
    }
}
