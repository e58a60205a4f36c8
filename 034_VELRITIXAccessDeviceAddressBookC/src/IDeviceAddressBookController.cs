using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBook.Enums;
using System.Collections.Generic;
using AddressBookModel = VELRITIX.AccessDevice.AddressBookController.ModelHandling.AddressBookModel;

namespace VELRITIX.AccessDevice.AddressBookController
{
    /// <summary>
    ///  Specifies the address book entries operation.
    /// </summary>
    public enum OperationType
    {
        /// <summary>
        /// Undefined value.
        /// </summary>
        Undefined,

        /// <summary>
        /// Add contact operation.
        /// </summary>
        AddContact,

        /// <summary>
        /// Add group operation.
        /// </summary>
        AddGroup,

        /// <summary>
        /// Edit contact operation.
        /// </summary>
        EditContact,

        /// <summary>
        /// Edit group operation.
        /// </summary>
        EditGroup,

        /// <summary>
        /// Delete contact operation.
        /// </summary>
        DeleteContact,

        /// <summary>
        /// Delete group operation.
        /// </summary>
        DeleteGroup,

        /// <summary>
        /// Add one touch key operation.
        /// </summary>
        AddOneTouchKey,

        /// <summary>
        /// Edit one touch key operation.
        /// </summary>
        EditOneTouchKey,

        /// <summary>
        /// Delete one touch key operation.
        /// </summary>
        DeleteOneTouchKey,

        /// <summary>
        /// Clear address book operation.
        /// </summary>
        Clear,

        /// <summary>
        /// Loading operation.
        /// </summary>
        Loading,

        /// <summary>
        /// Load Completed (Not Always Required as in OperationResult).
        /// </summary>
        LoadComleted,

    }

    /// <summary>
    /// Specifies an operation result.
    /// </summary>
    public enum OperationResult
    {
        /// <summary>
        /// Undefined value.
        /// </summary>
        Undefined,

        /// <summary>
        /// Operation was completed successfully 
        /// </summary>
        OK,

        /// <summary>
        /// Error occurred while operation process 
        /// </summary>
        Error,

        /// <summary>
        /// 'Personal' address book entry type. 
        /// </summary>
        PersonalAddress,

        /// <summary>
        /// 'Group' address book entry type. 
        /// </summary>
        GrpupAddress,

        /// <summary>
        /// One Touch Key entry type.  
        /// </summary>
        OneTouchKey
    }

    /// <summary>
    ///  Represents the method that will handle an operation result event.
    /// </summary>
    /// <param name="result">Represents an address book operation work status.</param>
    /// <param name="sender">Represents Operator, which has been completed the operation.</param>
    public delegate void OperationResultDelegate(IDeviceAddressBookController sender, GroupOperationResultDescription result);

    /// <summary>
    /// Describes an address book controller functionality.
    /// </summary>
    public interface IDeviceAddressBookController
    {
        /// <summary>
        /// Reinitializes the controller.
        /// </summary>
        void ReInitialize();

        /// <summary>
        /// Gets the count of the Personal records.
        /// No read from device is performed. Returns previously read data. Precondition: LoadAddressBook() must be called at least once.
        /// </summary>
        /// <returns>The count of the Personal records.</returns>
        int GetPersonalRecordsCount();

        /// <summary>
        /// Gets the count of the Group records.
        /// No read from device is performed. Returns previously read data. Precondition: LoadAddressBook() must be called at least once.
        /// </summary>
        /// <returns>The count of the Group records.</returns>
        int GetGroupRecordsCount();

        /// <summary>
        /// Gets the count of the Personal records.
        /// Read from the device is performed.
        /// </summary>
        /// <returns>The count of the Personal records.</returns>
        int GetPersonalRecordsCountFromDevice();

        /// <summary>
        /// Gets the count of the Group records.
        /// Read from the device is performed.
        /// </summary>
        /// <returns>The count of the Group records.</returns>
        int GetGroupRecordsCountFromDevice();

        /// <summary>
        /// Gets the Address Book model.
        /// </summary>
        /// <returns>The Address Book model.</returns>
        AddressBookModel GetModel();

        /// <summary>
        /// Gets personal TOC Record.
        /// </summary>
        /// <param name="index">Address Book index.</param>
        /// <returns>TOC personal entry.</returns>
        PersonalAddressValue GetPersonalTOCRecord(int index);

        /// <summary>
        /// Gets Group TOC Record.
        /// </summary>
        /// <param name="index">Address Book index.</param>
        /// <returns>TOC Group entry.</returns>
        GroupAddressValue GetGroupTOCRecord(int index);

        /// <summary>
        /// Gets a personal entry record by Id.
        /// </summary>
        /// <param name="id">The Id of an entry.</param>
        /// <returns>The personal entry, if any founded; otherwise, null.</returns>
        PersonalAddressValue GetPersonalRecord(int id);

        /// <summary>
        /// Gets a group entry record by id.
        /// </summary>
        /// <param name="id">The id of an entry.</param>
        /// <returns>The group entry, if any founded; otherwise, null.</returns>
        GroupAddressValue GetGroupRecord(int id);

        /// <summary>
        /// Gets the count of the Onetouch key records.
        /// No read from device is performed. Precondition: LoadAddressBook() must be called at least once.
        /// </summary>
        /// <returns>The count of the Onetouch key records.</returns>
        int GetOneTouchKeysCount();

        /// <summary>
        /// Gets the count of the Onetouch key records.
        /// Read from the device is performed.
        /// </summary>
        /// <returns>The count of the Onetoush key records.</returns>
        int GetOneTouchKeysCountFromDevice();

        /// <summary>
        /// Adds the One Touch Key entry to a local collection.
        /// </summary>
        /// <param name="oneTouchKey">The One Touch Key entry that should be added.</param>
        int AddOneTouchKeyRecord(OneTouchKeyValue oneTouchKey);

        /// <summary>
        /// Edits the One Touch Key entry in a local collection.
        /// </summary>
        /// <param name="oneTouchKey">The One Touch Key entry that should be edited.</param>
        void EditOneTouchKeyRecord(OneTouchKeyValue oneTouchKey);

        /// <summary>
        /// Removes the One Touch Key entry from a local collection.
        /// </summary>
        /// <param name="id">The one touch key id that should be removed.</param>
        void RemoveOneTouchKeyRecord(int id);

        /// <summary>
        /// Sends the contents of a local One Touch Key collection to the Remote Device.
        /// </summary>
        void SubmitOneTouchKeys();

        /// <summary>
        /// True when the device has one-touch keys. The one-touch key members below apply to such
        /// devices.
        /// </summary>
        bool IsSupportOneTouchKey { get; }

        /// <summary>
        /// Returns the lowest one-touch key number that is not in use.
        /// </summary>
        int GetMinimumUnusedNumberForOneTouchKey();

        /// <summary>
        /// Gets a list of unused number for One Touch Key.
        /// </summary>
        /// <returns></returns>
        List<int> GetUnusedNumbersForOneTouchKey();

        /// <summary>
        /// Loads the onetouch key data.
        /// </summary>
        IEnumerable<OneTouchKeyValue> LoadOneTouchKeyData();

        /// <summary>
        /// Erase TOC from the device.
        /// </summary>
        /// <returns></returns>
        bool ClearOneTouchKey();

        /// <summary>
        /// Reinitializes only the one-touch key part of the controller.
        /// </summary>
        void ReInitializeOneTouchKey();

        /// <summary>Gets the OneTouchKey record by the index.</summary>
        /// <param name="index">The index.</param>
        OneTouchKeyValue GetOneTouchKeyRecordByIndex(int index);

        /// <summary>Determines whether [is already exist one touch key] [the specified one touch key].</summary>
        /// <param name="oneTouchKey">The one touch key.</param>
        bool IsAlredyExistOneTouchKey(OneTouchKeyValue oneTouchKey);

        /// <summary>
        /// Tells whether a one-touch key already points to the given address id with the given
        /// address type.
        /// </summary>
        bool IsUsedDestination(int addressId, OneTouchAddressType addressType);

        /// <summary>
        /// Lists the address types for which one-touch keys already point to the given address id.
        /// </summary>
        List<OneTouchAddressType> GetUsedDestinations(int addressId);

        /// <summary>
        /// Returns a list of unused address book indexes.
        /// </summary>
        /// <param name="isGroup">Flag if address book is group address book.</param>
        /// <param name="toAdd">Flag if some addressbook index should be added</param>
        /// <returns>Returns a list of unused address book indexes.</returns>
        List<int> GetUnusedIndexes(bool isGroup, bool toAdd);

        /// <summary>
        /// Adds an personal entry into a local address book collection.
        /// </summary>
        /// <param name="person">The personal entry to add.</param>
        int AddPersonalRecord(PersonalAddressValue person);

        /// <summary>
        /// Edits an personal entry in a local address book collection.
        /// </summary>
        /// <param name="person">The modified personal entry.</param>
        void EditPersonalRecord(PersonalAddressValue person);

        /// <summary>
        /// Removes an personal entry from a local address book collection.
        /// </summary>
        /// <param name="id">The id of the personal entry to remove.</param>
        void RemovePersonalRecord(int id);

        /// <summary>
        /// Adds a group entry into a local address book collection.
        /// </summary>
        /// <param name="group">The group entry to add.</param>
        int AddGroupRecord(GroupAddressValue group);

        /// <summary>
        /// Edits a group entry in a local address book collection.
        /// </summary>
        /// <param name="group">The modified group entry.</param>
        void EditGroupRecord(GroupAddressValue group);

        /// <summary>
        /// Removes a group entry from a local address book collection.
        /// </summary>
        /// <param name="id">The id of the group entry to remove.</param>
        void RemoveGroupRecord(int id);

        /// <summary>
        /// Check if specified number is used or not.
        /// </summary>
        /// <param name="number">The number to check.</param>
        /// <returns>A flag if specified number is used. </returns>
        bool IsRecordNumberUsed(int number);

        /// <summary>
        /// Erase TOC from the device.
        /// </summary>
        /// <returns></returns>
        bool ClearAddressBook();

        /// <summary>
        /// Gets the event fired when Operator has completed its operation.
        /// </summary>
        event OperationResultDelegate OperationResultEvent;

        /// <summary>
        /// Gets the results of the sub-operations.
        /// </summary>
        IList<SubOperation> Results { get; }

        /// <summary>
        /// Gets or sets the flag if AddressBook was modified.
        /// </summary>
        bool isDataChanged { get; set; }

        /// <summary>
        /// Get current IP address.
        /// </summary>
        /// <returns></returns>
        string GetIPAddress();

        /// <summary>
        /// Unlocks the device security.
        /// </summary>
        void UnlockSecurity();

        /// <summary>
        /// Locks the device security.
        /// </summary>
        void LockSecurity();

        /// <summary>
        /// Determines if IFax encryption is availble on the device. Currntly not used.
        /// </summary>
        /// <returns></returns>
        bool IsIFaxSupported();

        /// <summary>
        /// Determines if fax encryption is availble on the device. Currntly not used.
        /// </summary>
        /// <returns></returns>
        bool IsFaxSupported();

        /// <summary>
        /// Determines if device has an fax set.
        /// </summary>
        /// <returns>Return True if fax is installed, otherwise False.</returns>
        bool IsFaxInstalled();

        /// <summary>
        /// Determines if device has an keisou.
        /// </summary>
        /// <returns>Return True if keisyou is supported, otherwise False.</returns>
        bool IsKeisyouSupported();

        /// <summary>
        /// Determines if fax encryption is availble on the device. Currntly not used. Should return False if device doesn't has an fax kit installed
        /// </summary>
        /// <returns></returns>
        bool IsFaxEncriptionVisible();

        /// <summary>
        /// Get list of unused encryption Keys from FAX set. Should return null if device doesn't has an fax kit installed
        /// </summary>
        /// <returns></returns>
        List<int> GetAvailableEncryptionKeys();

        /// <summary>
        /// Submit the changes of Address Book
        /// </summary>
        void Submit();

        /// <summary>
        /// Cancels a submit of address book changes.
        /// </summary>
        void CancelSubmit();

        /// <summary>
        /// Load Address Book entries and preserve them for the further operations.
        /// </summary>
        void LoadDataViaCallBack(OperationResultDelegate callBack);

        /// <summary>
        /// Detect information source of operator
        /// </summary>
        /// <returns></returns>
        AddressBookModel.DeviceGenerations GetDeviceGeneration();

        /// <summary>
        /// Returns the ids of the personal entries.
        /// </summary>
        List<int> GetContactIds();
        /// <summary>
        /// Returns the ids of the group entries.
        /// </summary>
        List<int> GetGroupIds();
    }
}
