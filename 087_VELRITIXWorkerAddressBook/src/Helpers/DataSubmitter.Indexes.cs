using System.Linq;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBook.Enums;

namespace VELRITIX.Worker.AddressBook.Helpers;

public partial class DataSubmitter
{
    /// <summary>
    /// Ids of the submitted items deleted in this run: the device drops the one-touch keys of a
    /// deleted contact or group together with it.
    /// </summary>
    private List<int> GetItemIds<T>(SubmittingData<T>? items) where T : IAddressBookItem
    {
        return items?.DeletedItems?.Select(x => x.Id).ToList() ?? new List<int>();
    }

    /// <summary>
    /// Every destination a one-touch key can point at on the device as it is now: each address
    /// a contact has filled in (by its type) and each group.
    /// </summary>
    private List<KeyValuePair<int, OneTouchAddressType>> GetAvailableAddressIndexes()
    {
        var result = new List<KeyValuePair<int, OneTouchAddressType>>();
        foreach (var contactId in _addressBookController.GetContactIds())
        {
            var contact = _addressBookController.GetPersonalRecord(contactId);
            if (contact == null)
            {
                continue;
            }

            if (!string.IsNullOrEmpty(contact.SmbHostName))
            {
                result.Add(new KeyValuePair<int, OneTouchAddressType>(contactId, OneTouchAddressType.SMB));
            }

            if (!string.IsNullOrEmpty(contact.FtpHostName))
            {
                result.Add(new KeyValuePair<int, OneTouchAddressType>(contactId, OneTouchAddressType.FTP));
            }

            if (!string.IsNullOrEmpty(contact.MailAddress))
            {
                result.Add(new KeyValuePair<int, OneTouchAddressType>(contactId, OneTouchAddressType.EMAIL));
            }

            if (!string.IsNullOrEmpty(contact.FaxNumber))
            {
                result.Add(new KeyValuePair<int, OneTouchAddressType>(contactId, OneTouchAddressType.FAX));
            }

            if (!string.IsNullOrEmpty(contact.InetFAXAddr))
            {
                result.Add(new KeyValuePair<int, OneTouchAddressType>(contactId, OneTouchAddressType.IFAX));
            }
        }

        result.AddRange(_addressBookController.GetGroupIds()
            .Select(groupId => new KeyValuePair<int, OneTouchAddressType>(groupId, OneTouchAddressType.GROUP)));

        return result;
    }
}
