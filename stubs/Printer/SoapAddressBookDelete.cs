// Stand-in printer: deleting addresses from the address book on its SOAP side (personal and group addresses, and an individual address book account's), by the ids the address book services send.
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// delete_..._address takes the ids of the entries to remove, each in an element named after the
    /// entry (of one account's entries when it names individual_id), and removes the entries whose
    /// name_information holds that id from the address book that <see cref="AddEntries"/> keeps.
    /// It answers the result word its caller takes (the address book's OK, an account's Ok), or
    /// INVALID_VALUE_ERROR when an id names no entry.
    /// </summary>
    internal sealed partial class SoapServer
    {
        private static readonly (string Operations, string Entry, string Ok)[] DeletedAddressLists =
        {
            ("personal_address", "personal_address", "OK"),
            ("group_address", "group_address", "OK"),
            ("individual_personal_address", "personal_address", "Ok"),
            ("individual_group_address", "group_address", "Ok"),
        };

        private void AddAddressBookDeleteOperations()
        {
            foreach (var list in DeletedAddressLists)
            {
                Operations["setting/address_book/delete_" + list.Operations] = (request, token) => DeleteEntries(request, list.Entry, list.Ok);
            }
        }

        private IEnumerable<XElement> DeleteEntries(XElement request, string entry, string ok)
        {
            var individual = Child(request, "individual_id");
            var ids = request.Elements().Where(e => e.Name.LocalName == entry).Select(e => e.Value).ToList();
            int removed;
            lock (_addressBook)
            {
                removed = _addressBook.RemoveAll(e => e.Entry == entry && e.Individual == individual && ids.Contains(EntryId(e.Content)));
            }

            Console.WriteLine($"delete {entry} {string.Join(", ", ids)}{(individual == null ? string.Empty : " of " + individual)}: {removed} removed");
            return Answer(request, ("result", ids.Count > 0 && removed == ids.Count ? ok : "INVALID_VALUE_ERROR"));
        }

        private static string EntryId(XElement content)
        {
            return content.Elements().FirstOrDefault(e => e.Name.LocalName == "name_information")?.Elements().FirstOrDefault(e => e.Name.LocalName == "id")?.Value;
        }
    }
}
