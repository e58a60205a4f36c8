/*
 * Declares storage operations for individual address books kept per device: reading all personal
 * and group entries, replacing a device's book with its fax encryption key numbers, and reading
 * the book, keys, local users and one contact's passwords back.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;

namespace VELRITIX.DataAccess.Data.Abstract
{
    using AddressBookIndividual = VELRITIX.Utility.DomainModel.AddressBookIndividual.AddressBookIndividual;

    public interface IAddressBookIndividualDataAccess
    {
        IEnumerable<IndvPersonalAddressValue> GetAllContacts();

        IEnumerable<IndvGroupAddressValue> GetAllGroups();

        bool RefreshAddressBookIndividual(string deviceId, AddressBookIndividual addressBookIndividualBook, IEnumerable<int> faxEncryptionKeys);

        AddressBookIndividual GetAddressBookIndividual(string deviceId); 
        
        IEnumerable<int> GetFaxEncryptionKeys(string deviceId);

        UsersListValue GetIndividualAddressBookLocalUsers(string deviceId);

		/// <summary>
		/// Passwords are looked up for one contact value at a time, where the shared address book
		/// contract returns a dictionary for many contact ids.
		/// </summary>
		ContactPasswords GetPasswords(string deviceId, IndvPersonalAddressValue contact);
    }
}
