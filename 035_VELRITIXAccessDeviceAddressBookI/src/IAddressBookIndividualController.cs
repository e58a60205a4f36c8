using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;

namespace VELRITIX.AccessDevice.AddressBookIndividualController;

/// <summary>
/// Contract for loading, editing, removing and submitting a user's address book on a device, with
/// results reported through OperationResultEvent and Results.
/// </summary>
public interface IAddressBookIndividualController
{
    #region Renga

    /// <summary>
    /// Creates a new instance of AddressBookControllerProxy.
    /// Required for reAssigning pooled connection to resources
    /// Existing AddressBookControllerProxy will be closed to free resources
    /// </summary>
    void ReInitialize();


    #region One Touch Key Methods

    /// <summary>
    /// Add a One Touch Key address record in the model.
    /// </summary>
    /// <param name="oneTouchKey">One Touch Key value being added.</param>
    /// <returns>
    /// The index for the added One Touch Key or returns -1 if there is an
    /// error in adding this One Touch Key.  For example if the database
    /// is full or if there is as an invalid server number specified in the 
    /// One Touch Key value.
    /// </returns>
    int AddIndvOneTouchKeyRecord(IndvOneTouchKeyValue oneTouchKey);

    /// <summary>
    /// Edits a One Touch Key address record in the model with the given return values
    /// </summary>
    /// <param name="oneTouchKey">One Touch Key value being edited to</param>
    void EditIndvOneTouchKeyRecord(IndvOneTouchKeyValue oneTouchKey);

    /// <summary>
    /// Removes a One Touch Key from the model
    /// </summary>
    /// <param name="oneTouchKey">One Touch Key value being removed</param>
    void RemoveIndvOneTouchKeyRecord(IndvOneTouchKeyValue oneTouchKey);

    /// <summary>
    /// Submits the current set of One Touch Key operations to the device
    /// </summary>
    void SubmitOneTouchKeys();

    /// <summary>
    /// Checks if One Touch Key is supported for the current device
    /// </summary>
    bool IsSupportOneTouchKey { get; }

    /// <summary>
    /// Gets the list of unused One Touch Key numbers in the device.
    /// </summary>
    /// <returns>Unused One Touch Key numbers in the device</returns>
    Dictionary<int, List<int>> GetUnusedNumbersForOneTouchKey();

    /// <summary>
    /// Returns the one-touch key found at the given index for the given INDV_ID.
    /// </summary>
    IndvOneTouchKeyValue GetOneTouchKeyRecordByIndex(int index, int indvID);

    /// <summary>
    /// Tells whether the given one-touch key is already present.
    /// </summary>
    bool IsAlreadyExistOneTouchKey(IndvOneTouchKeyValue oneTouchKey);
    #endregion

    #region Group Methods
    /// <summary>
    /// Gets all the unsused index numbers of the contact group records on the device.
    /// The need of this field will be for adding a contact group record since 
    /// the index numbers in the model and on the device are different.
    /// </summary>
    /// <param name="toAdd">determine if operation is add or edit mode</param>
    /// <returns>List of unused index number of contact group records in the device</returns>
    Dictionary<int, List<int>> GetUnusedContactGroupIndexes(bool toAdd);
    #region Renga

    /// <summary>
    /// Clears the entire addressbook from device
    /// </summary>
    /// <returns></returns>
    bool ClearAddressBook();

    /// <summary>
    /// Gets the IP address of the current device
    /// this shuold be obtained by te Device Controller
    /// </summary>
    /// <returns></returns>
    [Obsolete("This method is obsolete, create value objects using constructor instead")]
    string GetIPAddress();

    /// <summary>
    /// Unlocks the security to access administrative settings.
    /// </summary>
    void UnlockSecurity();
    /// <summary>
    /// Locks the security to access administrative settings.
    /// </summary>
    void LockSecurity();

    /// <summary>
    /// flag to determine if data on device was added, edited or removed and will be committed to the device
    /// </summary>
    bool isDataChanged { get; set; }

    /// <summary>
    /// Checks if the particular Friendly FAX option is supported.
    /// </summary>
    /// <returns></returns>
    bool IsIFaxSupported();

    /// <summary>
    /// Checks if the FAX option is supported.
    /// </summary>
    /// <returns></returns>
    bool IsFaxSupported();

    /// <summary>
    /// Checks if the Keisyou option is supported.
    /// </summary>
    /// <returns></returns>
    bool IsKeisyouSupported();

    /// <summary>
    /// Checks if the FAX driver is installed.
    /// </summary>
    /// <returns></returns>
    bool IsFaxInstalled();

    /// <summary>
    /// Checks if the SMIME certificate is supported for the device
    /// </summary>
    /// <returns></returns>
    bool IsSmimeCertificateSupported();
    /// <summary>
    /// Tells whether the fax encryption setting is shown.
    /// </summary>
    bool IsFaxEncriptionVisible();
    /// <summary>
    /// Lists the encryption key numbers that can be chosen.
    /// </summary>
    List<int> GetAvailableEncryptionKeys();
    #endregion

    #endregion

    #region Renga
    /// <summary>
    /// Completes the transaction and validates whether shared address is checked.
    /// </summary>
    void Submit();

    /// <summary>
    /// Cancels the transaction
    /// </summary>
    void CancelSubmit();


    /// <summary>
    /// OperationResultEvent will be fired on completion of entire operation.
    /// </summary>
    event OperationResultDelegate OperationResultEvent;



    /// <summary>
    /// Gets the current device generation
    /// </summary>
    /// <returns>Device generation</returns>
    AddressBookIndividualModel.DeviceGenerations GetDeviceGeneration();

    /// <summary>
    /// Per-step results of the operations that were carried out.
    /// </summary>
    IList<SubOperation> Results { get; }

    /// <summary>
    /// IDs of all user property records.
    /// </summary>
    List<int> GetPropertyIds();
    /// <summary>
    /// Contact IDs that belong to the given INDV_ID.
    /// </summary>
    List<int> GetContactIds(int indvId);
    /// <summary>
    /// Group IDs that belong to the given INDV_ID.
    /// </summary>
    List<int> GetGroupIds(int indvId);
    /// <summary>
    /// One-touch key IDs that belong to the given INDV_ID.
    /// </summary>
    List<int> GetKeyIds(int indvId);

    /// <summary>
    /// Every user property record.
    /// </summary>
    List<IndvAddressValue> GetAllProperties();
    /// <summary>
    /// Contacts grouped by INDV_ID.
    /// </summary>
    Dictionary<int, List<IndvPersonalAddressValue>> GetAllContacts();
    /// <summary>
    /// Contact groups grouped by INDV_ID.
    /// </summary>
    Dictionary<int, List<IndvGroupAddressValue>> GetAllGroups();
    /// <summary>
    /// One-touch keys grouped by INDV_ID.
    /// </summary>
    Dictionary<int, List<IndvOneTouchKeyValue>> GetAllKeys();

    #endregion
    #endregion

    #region Individual Main Address methods

    /// <summary>
    /// load individual data from device
    /// </summary>
    /// <param name="callBack">Return value and errors</param>
    /// <param name="includeOtk">Determine if load also OTK</param>
    void LoadIndividualDataViaCallBack(OperationResultDelegate callBack, bool includeOtk);


    /// <summary>
    /// Edits a Individual address record in the model with the given values
    /// </summary>
    /// <param name="indvAdd">Individual main address value being edited to</param>
    void EditIndvRecord(IndvAddressValue indvAdd);

    /// <summary>
    /// Edits a Individual personal address record in the model with the given values
    /// </summary>
    /// <param name="person">IndvPerson address value being edited to</param>
    void EditIndvPersonalRecord(IndvPersonalAddressValue person);

    /// <summary>
    /// Edits a Individual group address record in the model with the given values
    /// </summary>
    /// <param name="group">Individual group address value being edited to</param>
    void EditIndvGroupRecord(IndvGroupAddressValue group);

    /// <summary>
    /// Remove an Individual main address by it's id
    /// </summary>
    /// <param name="id">id of Individual main address being removed</param>
    void RemoveIndividualRecord(int id);

    /// <summary>
    /// Remove an Individual personal address
    /// </summary>
    /// <param name="contact">value to be removed</param>
    void RemoveIndvPersonalRecord(IndvPersonalAddressValue contact);

    /// <summary>
    /// Remove an Individual group address
    /// </summary>
    /// <param name="group">value to be removed</param>
    void RemoveIndvGroupRecord(IndvGroupAddressValue group);

    /// <summary>
    /// Get a Individual main address record in the model
    /// </summary>
    /// <param name="id">the id or index of the Individual main address to get.</param>
    /// <param name="findById">Finds the record by id if true, by index if false</param>
    /// <returns>Individual main address record.</returns>
    IndvAddressValue GetIndvMainRecord(int id, bool findById);

    /// <summary>
    /// gets all unsused index numbers of the main property on device model
    /// </summary>
    /// <param name="toAdd">if is add operation must be true</param>
    /// <returns>List of unused index numbers of device</returns>
    List<int> GetUnusedPropertyIndexes(bool toAdd);

    /// <summary>
    /// Get the Individual Model
    /// </summary>
    /// <returns>Individual Model</returns>
    AddressBookIndividualModel GetIndvModel();

    #endregion




    #region Individual Personal Address methods

    /// <summary>
    /// Get the number of Individual contact records in the model
    /// </summary>
    /// <returns>Count of Individual contact records in the model</returns>
    int GetIndvPersonalRecordsCount();


    /// <summary>
    /// Get the number of Individual contact records in the model
    /// </summary>
    /// <param name="indvID">INDV_ID</param>
    /// <returns>Count of Individual contact records in the model</returns>
    int GetIndvPersonalRecordsCountbyID(int indvID);

    /// <summary>
    /// Get the number of Individual Group records in the model
    /// </summary>
    /// <returns>Count of Individual Group records in the model</returns>
    int GetIndvGroupRecordsCount();

    /// <summary>
    /// Get the number of Individual Group records in the model
    /// </summary>
    /// <param name="indvID">INDV_ID</param>
    /// <returns>Count of Individual Group records in the model</returns>
    int GetIndvGroupRecordsCountbyID(int indvID);

    /// <summary>
    /// Add an Individual record in the model.
    /// </summary>
    /// <param name="indv">Individual value being added.</param>
    /// <returns>
    /// The index for the added Individual or returns -1 if there is an
    /// error in adding this Individual.  For example if the database
    /// is full or if there is as an invalid server number specified in the 
    /// Individual value.
    /// </returns>
    int AddIndividualRecord(IndvAddressValue indv);

    /// <summary>
    /// Add an Individual contact record in the model.
    /// </summary>
    /// <param name="person">Individual contact value being added.</param>
    /// <returns>
    /// The index for the added Individual contact or returns -1 if there is an
    /// error in adding this Individual contact.  For example if the database
    /// is full or if there is as an invalid Device specified in the 
    /// Individual contact value.
    /// </returns>
    int AddIndvPersonalRecord(IndvPersonalAddressValue person);

    /// <summary>
    /// Add an Individual group record in the model.
    /// </summary>
    /// <param name="group">Individual group value being added.</param>
    /// <returns>
    /// The index for the added Individual group or returns -1 if there is an
    /// error in adding this Individual group.  For example if the database
    /// is full or if there is as an invalid server number specified in the 
    /// Individual value.
    /// </returns>
    int AddIndvGroupRecord(IndvGroupAddressValue group);

    /// <summary>
    /// Get a Individual contact record in the model
    /// </summary>
    /// <param name="id">the id of the Individual contact to get.</param>
    /// <param name="_indvID">Criteria to get the records</param>
    /// <returns>Individual contact record.</returns>
    IndvPersonalAddressValue GetIndvPersonalRecord(int id, int _indvID);

    /// <summary>
    /// Get a Individual group record in the model
    /// </summary>
    /// <param name="id">the id of the Individual group to get.</param>
    /// <param name="_indvID">Criteria to get the records</param>
    /// <returns>Individual group record.</returns>
    IndvGroupAddressValue GetIndvGroupRecord(int id, int _indvID);

    /// <summary>
    /// Get a Individual contact record in the model
    /// </summary>
    /// <param name="index">the index of the Individual contact to get.</param>
    /// <param name="indvID">Criteria to get the records</param>
    /// <returns>Individual contact record.</returns>
    IndvPersonalAddressValue GetIndvPersonalTOCRecord(int index, int indvID);
    /// <summary>
    /// Get a Individual group record in the model
    /// </summary>
    /// <param name="index">the index of the Individual group to get.</param>
    /// <param name="indvID">Criteria to get the records</param>
    /// <returns>Individual group record.</returns>
    IndvGroupAddressValue GetIndvGroupTOCRecord(int index, int indvID);



    /// <summary>
    /// Get the number of Individual One Touches in the model.
    /// </summary>
    /// <param name="INDV_ID">INDV_ID</param>
    /// <returns></returns>
    int GetIndvOneTouchKeysCount(int INDV_ID);



    /// <summary>
    /// Get the number of Individual One Touches in the model from device.
    /// </summary>
    /// <param name="INDV_ID">INDV_ID</param>
    /// <returns></returns>
    int GetIndvOneTouchKeysCountFromDevice(int INDV_ID);


    /// <summary>
    /// Gets list of users in the peronalization addressbook
    /// </summary>
    /// <returns>UsersList for peronalization addressbook</returns>
    UsersListValue GetUserList();

    /// <summary>
    /// Get total number of users in peronalization addressbook
    /// </summary>
    /// <returns>total number of users in peronalization addressbook</returns>
    int GetUsersCount();
    #endregion
}

#region Delegate

/// <summary>
/// Event handler which gives details about whether result of the particular operation returned OK or Error.
/// </summary>
/// <param name="sender">Object from which the event using this delegate is sent.</param>
/// <param name="result">Result of the operation.</param>
public delegate void OperationResultDelegate(IAddressBookIndividualController sender, GroupOperationResultDescription result);
#endregion

#region Enums

/// <summary>
/// Denotes the result of the particular operation performed.
/// </summary>
public enum OperationResult
{
    /// <summary>
    /// This is passed as an operationResult when all the errors are cleared.
    /// </summary>
    Undefined,
    /// <summary>
    /// Shows the operation was successfull.
    /// </summary>
    OK,
    /// <summary>
    /// Shows there was an error in the performed operation.
    /// </summary>
    Error,
    /// <summary>
    /// Denotes that the operation was performed on Individual main address record
    /// </summary>
    IndvAddress,
    /// <summary>
    /// Denotes that the operation was performed on Individual personal address records
    /// </summary>
    PersonalAddress,
    /// <summary>
    /// Denotes that the operation was performed on Group records
    /// </summary>
    GrpupAddress,
    /// <summary>
    /// Denotes that the operation was performed on One Touch Keys
    /// </summary>
    OneTouchKey
}

/// <summary>
/// Specifies the type of operation which is carried out when an event or callback is registered.
/// </summary>
public enum OperationType
{
    /// <summary>
    /// Used to initialize the enum.
    /// </summary>
    Undefined,
    /// <summary>
    /// Adding a new Individual.
    /// </summary>
    AddIndv,
    /// <summary>
    /// Addition of a contact under Individual.
    /// </summary>
    AddIndvContact,
    /// <summary>
    /// Addition of a group under Individual.
    /// </summary>
    AddIndvGroup,
    /// <summary>
    /// Editing an existing Individual.
    /// </summary>
    EditIndv,
    /// <summary>
    /// Editing a contact in Individual.
    /// </summary>
    EditIndvContact,
    /// <summary>
    /// Editing a group in Individual.
    /// </summary>
    EditIndvGroup,
    /// <summary>
    /// Deleting a Individual.
    /// </summary>
    DeleteIndv,
    /// <summary>
    /// Deleting a contact under Individual.
    /// </summary>
    DeleteIndvContact,
    /// <summary>
    /// Deleting a group under Individual.
    /// </summary>
    DeleteIndvGroup,
    /// <summary>
    /// Adding a One Touch key.
    /// </summary>
    AddIndvOneTouchKey,
    /// <summary>
    /// Editing a One Touch key.
    /// </summary>
    EditIndvOneTouchKey,
    /// <summary>
    /// Deleting a One Touch key.
    /// </summary>
    DeleteIndvOneTouchKey,
    /// <summary>
    /// Clearing the entire Individual
    /// </summary>
    Clear,
    /// <summary>
    /// Loading Individual
    /// </summary>
    Loading,
    /// <summary>
    /// Load complete
    /// </summary>
    LoadComleted
}

/// <summary>
/// Denotes the result of type of operation performed.
/// </summary>
public enum Result
{
    /// <summary>
    /// Operation successfully performed.
    /// </summary>
    Success,
    /// <summary>
    /// Operation performed was Failed.
    /// </summary>
    Failed,
    /// <summary>
    /// Ohe operation was cancelled.
    /// </summary>
    Cancelled
}

/// <summary>
/// Denotes to what was the reason for the error occured.
/// </summary>
public enum Reason
{
    /// <summary>
    /// The operation was doen to be success, So there is no reason for failure or cancel.
    /// </summary>
    None,
    /// <summary>
    /// The operation failed or cancelled because of a error occured when creating or copying a file.
    /// </summary>
    FileAccessError,
    /// <summary>
    /// The operation failed or cancelled because the authentication with the device was Failed or when the user canceled the authentication.
    /// </summary>
    AuthenticationError,
    /// <summary>
    /// The operation failed or cancelled because of a error occured when opening a proxy or got disconnected.
    /// </summary>
    ConnectionError,
    /// <summary>
    /// Indicates that the device already have maximum number of certificates (typically 8) and no more can be uploaded before deleting any.
    /// </summary>
    ReachedMaxCertificates,
    /// <summary>
    /// The operation failed or was cancelled because no certificate is available or no certificate policy is set.
    /// </summary>
    CertificateNotFound,
    /// <summary>
    /// The operation failed or cancelled because of a unknown error.
    /// </summary>
    UnknownError,
    /// <summary>
    /// The operation failed or cancelled because of a user cancels the operation.
    /// </summary>
    Cancelled,
    /// <summary>
    /// The operation failed or cancelled because of a invalid specified certificate.
    /// </summary>
    InvalidCertificate,
    /// <summary>
    /// The operation failed or cancelled because of a invalid specified password.
    /// </summary>
    InvalidPassword,
    /// <summary>
    /// The operation failed or cancelled becoz of Certificate is already exist in the device.
    /// </summary>
    CertificateExistsError,
    /// <summary>
    /// Indicates that communication error happened over HTTPS.
    /// </summary>
    FailedToSendDataWithHTTPS,
    /// <summary>
    /// The operation failed or cancelled because internal error when deleting device issued certificate.
    /// </summary>
    DeleteDevIssuedCertificateError,
    /// <summary>
    /// Enhanced WSD over SSL is invalid so unable to create proxy.
    /// </summary>
    EnhancedWSDoverSSLError,
    /// <summary>
    /// The operation failed or cancelled because of a invalid values specified in xml file when pasted to device.
    /// </summary>
    InvalidValueError
}
#endregion
