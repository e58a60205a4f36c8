// Stand-in printer: the address book on its SOAP side (personal and group addresses, individual address book accounts and theirs, as the address book services add and list them), kept in memory.
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// The address book: its personal and group addresses, and the individual address book's
    /// accounts (departments) with, per account, its personal and group addresses, each kept as it
    /// was added (an entry's content as the program sent it). A
    /// list is read through an enumeration: create_..._enumeration takes a snapshot (of one
    /// account's entries when it names individual_id) and the page size (number),
    /// get_..._list answers the next page, and the last one with the list's end word, and
    /// destroy_..._enumeration forgets it. Each list answers with the words its reader takes
    /// (accounts OK/END, an account's personal addresses Ok/EndOfList and groups OK/NOT_FOUND, the
    /// address book's OK/END_OF_LIST), and each add the word its caller takes (OK, an account's
    /// groups SUCCESS_RESULT). No session is
    /// needed (the device asks for no authentication).
    /// </summary>
    internal sealed partial class SoapServer
    {
        private static readonly (string Operations, string Entry, string Ok, string End, string Added)[] AddressLists =
        {
            ("individual_address_book_account_information", "individual_address_book_account_information", "OK", "END", "OK"),
            ("individual_personal_address", "personal_address", "Ok", "EndOfList", "OK"),
            ("individual_group_address", "group_address", "OK", "NOT_FOUND", "SUCCESS_RESULT"),
            ("personal_address", "personal_address", "OK", "END_OF_LIST", "OK"),
            ("group_address", "group_address", "OK", "END_OF_LIST", "OK"),
        };

        private readonly List<(string Entry, string Individual, XElement Content)> _addressBook = new List<(string, string, XElement)>();
        // The open enumerations (of every list the stand-in reads out: address book lists, media
        // profiles, cloud access accounts) by their number: what is left to answer, and the page size.
        private readonly Dictionary<string, (Queue<XElement> Left, int Page)> _enumerations = new Dictionary<string, (Queue<XElement>, int)>();
        private int _lastEnumeration;

        private void AddAddressBookOperations()
        {
            foreach (var list in AddressLists)
            {
                Operations["setting/address_book/create_" + list.Operations + "_enumeration"] = (request, token) => CreateEnumeration(request, list.Entry, list.Ok);
                Operations["setting/address_book/get_" + list.Operations + "_list"] = (request, token) => NextPage(request, list.Ok, list.End);
                Operations["setting/address_book/destroy_" + list.Operations + "_enumeration"] = (request, token) => CloseEnumeration(request, list.Ok, "INVALID_VALUE_ERROR");
                Operations["setting/address_book/add_" + list.Operations] = (request, token) => AddEntries(request, list.Entry, list.Added);
            }
        }

        private IEnumerable<XElement> CreateEnumeration(XElement request, string entry, string ok)
        {
            var individual = Child(request, "individual_id");
            int.TryParse(Child(request, "number"), out var page);
            List<XElement> entries;
            lock (_addressBook)
            {
                entries = _addressBook.Where(e => e.Entry == entry && e.Individual == individual).Select(e => new XElement(e.Content)).ToList();
            }

            return Answer(request, ("result", ok), ("enumeration", OpenEnumeration(entries, page)));
        }

        private string OpenEnumeration(IEnumerable<XElement> entries, int page)
        {
            lock (_enumerations)
            {
                var id = (++_lastEnumeration).ToString();
                _enumerations[id] = (new Queue<XElement>(entries), Math.Max(page, 1));
                return id;
            }
        }

        private bool Enumerating(XElement request)
        {
            lock (_enumerations)
            {
                return _enumerations.ContainsKey(Child(request, "enumeration") ?? string.Empty);
            }
        }

        private IEnumerable<XElement> NextPage(XElement request, string ok, string end)
        {
            lock (_enumerations)
            {
                if (!_enumerations.TryGetValue(Child(request, "enumeration") ?? string.Empty, out var enumeration))
                {
                    return Answer(request, ("result", "INVALID_VALUE_ERROR"));
                }

                var ns = request.Name.Namespace;
                var page = new List<XElement>();
                while (page.Count < enumeration.Page && enumeration.Left.Count > 0)
                {
                    var entry = enumeration.Left.Dequeue();
                    page.Add(new XElement(ns + entry.Name.LocalName, entry.Nodes()));
                }

                return Answer(request, ("result", enumeration.Left.Count > 0 ? ok : end)).Concat(page).ToList();
            }
        }

        private bool EndEnumeration(string enumeration)
        {
            lock (_enumerations)
            {
                return enumeration != null && _enumerations.Remove(enumeration);
            }
        }

        private IEnumerable<XElement> AddEntries(XElement request, string entry, string added)
        {
            var individual = Child(request, "individual_id");
            var entries = request.Elements().Where(e => e.Name.LocalName == entry).ToList();
            lock (_addressBook)
            {
                _addressBook.AddRange(entries.Select(e => (entry, individual, new XElement(e))));
            }

            Console.WriteLine($"add {string.Join(", ", entries.Select(e => e.ToString(SaveOptions.DisableFormatting)))}{(individual == null ? string.Empty : " to " + individual)}");
            return Answer(request, ("result", entries.Count > 0 ? added : "INVALID_VALUE_ERROR"));
        }
    }
}
