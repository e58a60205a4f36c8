/*
 * Declares storage operations for address books kept per device: reading all contacts and groups,
 * replacing a device's address book together with its fax encryption key numbers, and reading the
 * book, those keys and contact passwords back by device id.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.AddressBook;

namespace VELRITIX.DataAccess.Data.Abstract
{
    using AddressBook = VELRITIX.Utility.DomainModel.AddressBook.AddressBook;

    public interface IAddressBookDataAccess
    {
        IEnumerable<DeviceContacts> GetAllContacts();

        IEnumerable<DeviceGroups> GetAllGroups();

        /// <summary>
        /// The AddressBook alias inside the namespace block makes the name AddressBook here mean
        /// the type, not the namespace of the same name.
        /// </summary>
        bool RefreshAddressBook(string deviceId, AddressBook addressBook, IEnumerable<int> faxEncryptionKeys);

        AddressBook GetAddressBook(string deviceId);

        IEnumerable<int> GetFaxEncryptionKeys(string deviceId);

        /// <summary>
        /// Passwords come back in a dictionary whose int keys have the same type as the requested
        /// contactIds.
        /// </summary>
        Dictionary<int, ContactPasswords> GetPasswords(string deviceId, IEnumerable<int> contactIds);
    }
}
