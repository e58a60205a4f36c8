/*
 * Defines the base address book controller, which looks up a device model's address book
 * description by name when it is constructed and keeps it for capability and field-length
 * questions. GetController checks the SNMP parameters, the model name and the credentials, then
 * constructs this class. The GetNecessaryController overloads route to the BRAVALIA controller
 * instead; the second overload assembles its arguments from device adaptor parameters. The
 * model-dependent members read the stored model: device generation, S/MIME and one-touch-key
 * support, and the length checks. A static field shared by all instances remembers the model of
 * the latest construction.
 */
namespace VELRITIX.AccessDevice.AddressBookIndividualController
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions;
    using VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA;
    using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
    using VELRITIX.Utility.DomainModel.AddressBookIndividual;
    using VELRITIX.Utility.DomainModel.Device;
    using Microsoft.Extensions.Logging;
    using OBROVIK.Utility.Ioc;
    
    
    /// <summary>
    /// Base address book controller for one device model. It resolves the model's capabilities when
    /// constructed and answers feature questions from them, but most record operations here return
    /// empty values (0, -1, null or empty lists) and do not contact the device. The static
    /// GetNecessaryController overloads hand callers the BRAVALIA-based controller instead.
    /// </summary>
    public class AddressBookIndividualController : IAddressBookIndividualController
    {
        
        /// <summary>
        /// Holds the hashtable passed to the constructor; GetIPAddress reads its "address" entry.
        /// When the controller is built through GetController, the hashtable comes from
        /// SnmpParams.ToHashtable.
        /// </summary>
        private readonly Hashtable connectionParameters;
        
        /// <summary>
        /// Shared by all instances: each constructor overwrites it, and because the assignment
        /// happens before the null check, a failed lookup also sets it to null.
        /// GetLastOpenDeviceGeneration reads it.
        /// </summary>
        private static AddressBookIndividualModel lastOpenedModel;
        
        /// <summary>
        /// The model found by name at construction; the constructor throws rather than keep a null
        /// here, so instance methods read it without checks.
        /// </summary>
        private AddressBookIndividualModel model;
        
        /// <summary>
        /// Backing delegate behind OperationResultEvent; OnOperationResult invokes it.
        /// </summary>
        private event OperationResultDelegate operationResult;
        
        private bool dataChanged;
        
        /// <summary>
        /// GetAvailableEncryptionKeys hands out this same list instance, not a copy.
        /// </summary>
        private List<int> encryptionKeys = new List<int>();
        
        /// <summary>
        /// Exposed directly through Results rather than copied, so changes a caller makes are seen
        /// by every later reader.
        /// </summary>
        private readonly List<VELRITIX.Utility.DomainModel.AddressBookIndividual.SubOperation> results = new List<VELRITIX.Utility.DomainModel.AddressBookIndividual.SubOperation>();
        
        private bool submitCancelled;
        
        private bool oneTouchKeySupported;
        
        /// <summary>
        /// GetLazy is called when the type is initialised, but the logger itself is created on the
        /// first Logger access.
        /// </summary>
        private static readonly Lazy<ILogger<AddressBookIndividualController>> LazyLogger = IoC.Instance().GetLazy<ILogger<AddressBookIndividualController>>();

        private static ILogger<AddressBookIndividualController> Logger
        {
            get
            {
                return AddressBookIndividualController.LazyLogger.Value;
            }
        }
        
        /// <summary>
        /// Plain read/write flag over dataChanged, with no side effects in either accessor.
        /// </summary>
        public bool isDataChanged
        {
            get
            {
                return this.dataChanged;
            }
            set
            {
                this.dataChanged = value;
            }
        }
        
        public IList<VELRITIX.Utility.DomainModel.AddressBookIndividual.SubOperation> Results
        {
            get
            {
                return this.results;
            }
        }
        
        /// <summary>
        /// Looks the model up through the model handler singleton. If no model matches, the
        /// constructor logs an error and throws IndvAddressBookControllerException with status
        /// FAIL, so a constructed instance always has a model.
        /// </summary>
        public AddressBookIndividualController(Hashtable parameters, string pBasedModelName, string[] credentials)
        {
            this.connectionParameters = parameters;
            ModelHandler handler = ModelHandler.GetModelHandler();
            // Chained assignment: the static lastOpenedModel is updated before the null check
            // below, so it holds this lookup's result even when the constructor then throws.
            AddressBookIndividualController.lastOpenedModel = this.model = handler.GetAddressBookIndividualModelGroupHandler().GetDABModel(pBasedModelName);
            if ((this.model == null))
            {
                AddressBookIndividualController.Logger.LogError("DeviceAddressBookController.DeviceAddressBookController(): Cannot find model, possibl" +
                        "e this model is not support AddressBook");
                throw new IndvExceptions.IndvAddressBookControllerException(string.Format("ab_unsupported_device", pBasedModelName), OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.FAIL);
            }
        }
        
        /// <summary>
        /// Checks its inputs in order before constructing. A null snmpParams throws
        /// ArgumentNullException, and a null or empty model name throws with status FAIL.
        /// Credentials must have exactly two entries, so a one- or three-element array throws with
        /// status ILLEGALCREDENTIALS. The constructor can still throw afterwards if the model is
        /// unknown.
        /// </summary>
        public static IAddressBookIndividualController GetController(SnmpParams snmpParams, string pBasedModelName, string[] credentials)
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookIndividualController.GetController(): Started");
            if ((snmpParams == null))
            {
                throw new ArgumentNullException("snmpParams");
            }
            if (((pBasedModelName == null) 
                        || pBasedModelName.Equals(string.Empty)))
            {
                throw new IndvExceptions.IndvAddressBookControllerException(string.Format("ab_cannot_get_model", snmpParams.Address), OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.FAIL);
            }
            if (((credentials == null) 
                        || (credentials.Length != 2)))
            {
                throw new IndvAddressBookControllerException("ab_illegal_credentials", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.ILLEGALCREDENTIALS);
            }
            AddressBookIndividualController.Logger.LogInformation("DeviceAddressBookIndividualController.GetController(): Model name = {0}", pBasedModelName);
            AddressBookIndividualController.Logger.LogInformation("DeviceAddressBookIndividualController.GetController(): Snmp parameters:", snmpParams);
            // The SNMP parameters become the hashtable that GetIPAddress later searches for an
            // "address" key.
            return new AddressBookIndividualController(snmpParams.ToHashtable(), pBasedModelName, credentials);
        }
        
        /// <summary>
        /// Always returns the BRAVALIA controller, never this base class. Argument checks happen
        /// there.
        /// </summary>
        public static IAddressBookIndividualController GetNecessaryController(SnmpParams snmpParams, DeviceController.Core.Adaptors.AdaptorParams adaptorParams, string basedModelName, string[] credentials)
        {
            return IndvAddressBookBRAVALIAController.GetController(snmpParams, basedModelName, credentials, adaptorParams);
        }
        
        /// <summary>
        /// Takes the SNMP parameters from adaptorParams and builds the two-element credentials
        /// array, user name first and then password, from deviceAdaptorParams. It then defers to
        /// the other overload. A null argument throws NullReferenceException at these property
        /// reads, before any other check.
        /// </summary>
        public static IAddressBookIndividualController GetNecessaryController(DeviceAdaptorParams deviceAdaptorParams, DeviceController.Core.Adaptors.AdaptorParams adaptorParams)
        {
            SnmpParams snmpParams = adaptorParams.AdaptorSnmpParams;
            string pBasedModelName = deviceAdaptorParams.BaseModelName;
            string[] credentials = new string[] {
                    deviceAdaptorParams.LoginUserName,
                    deviceAdaptorParams.LoginPassword};
            return AddressBookIndividualController.GetNecessaryController(snmpParams, adaptorParams, pBasedModelName, credentials);
        }
        
        /// <summary>
        /// Asks the model group handler whether the name is known, without constructing a
        /// controller. Callers can test a name this way before GetController, whose constructor
        /// throws for unknown models.
        /// </summary>
        public static bool CheckSupportedModel(string modelName)
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceIndividualAddressBookController.CheckSupportedModel(): Started");
            return ModelHandler.GetModelHandler().GetAddressBookIndividualModelGroupHandler().CheckModel(modelName);
        }
        
        /// <summary>
        /// Performs the same lookup as the constructor but returns the result directly, so an
        /// unknown name yields whatever GetDABModel returns instead of an exception.
        /// </summary>
        public static AddressBookIndividualModel GetAddresBookModel(string pBasedModelName)
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceIndvAddressBookIndividualController.GetAddresBookModel(): Started");
            return ModelHandler.GetModelHandler().GetAddressBookIndividualModelGroupHandler().GetDABModel(pBasedModelName);
        }
        
        /// <summary>
        /// Reads the model of the most recently constructed instance, not of any particular
        /// controller. At least one construction with a model found must come first; otherwise the
        /// null field is dereferenced.
        /// </summary>
        public static AddressBookIndividualModel.DeviceGenerations GetLastOpenDeviceGeneration()
        {
            return AddressBookIndividualController.lastOpenedModel.DeviceGeneration;
        }
        
        public void ReInitialize()
        {
            AddressBookIndividualController.Logger.LogDebug("AddressBookIndividualController.ReInitialize(): Started");
        }
        
        public AddressBookIndividualModel.DeviceGenerations GetDeviceGeneration()
        {
            // Reads this instance's own model, which the constructor guarantees is not null,
            // unlike the static GetLastOpenDeviceGeneration.
            return this.model.DeviceGeneration;
        }
        
        /// <summary>
        /// The record-count getters here return 0 without contacting the device.
        /// </summary>
        public int GetIndvPersonalRecordsCount()
        {
            return 0;
        }
        
        public int GetIndvGroupRecordsCount()
        {
            return 0;
        }
        
        public int GetIndvPersonalRecordsCountbyID(int indvID)
        {
            return 0;
        }
        
        public int GetIndvGroupRecordsCountbyID(int indvID)
        {
            return 0;
        }
        
        /// <summary>
        /// The collection and record getters in this block return null, not empty collections, so
        /// callers must null-check what they get.
        /// </summary>
        public List<IndvAddressValue> GetAllProperties()
        {
            return null;
        }
        
        public Dictionary<int, List<IndvPersonalAddressValue>> GetAllContacts()
        {
            return null;
        }
        
        public Dictionary<int, List<IndvGroupAddressValue>> GetAllGroups()
        {
            return null;
        }
        
        public Dictionary<int, List<IndvOneTouchKeyValue>> GetAllKeys()
        {
            return null;
        }
        
        public IndvPersonalAddressValue GetPersonalRecord(int id)
        {
            return null;
        }
        
        public IndvGroupAddressValue GetGroupRecord(int id)
        {
            return null;
        }
        
        public List<IndvPersonalAddressValue> GetPersonalTOC()
        {
            return null;
        }
        
        public List<IndvGroupAddressValue> GetGroupTOC()
        {
            return null;
        }
        
        public int AddPersonalRecord(IndvPersonalAddressValue person)
        {
            return 0;
        }
        
        public bool ClearAddressBook()
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.ClearAddressBook(): Started");
            // Reports false without clearing anything.
            return false;
        }
        
        /// <summary>
        /// Returns an empty string when the hashtable has no "address" key; otherwise it returns
        /// the entry's ToString(), which throws if the stored value is null.
        /// </summary>
        public string GetIPAddress()
        {
            string ipaddress = string.Empty;
            if (this.connectionParameters.ContainsKey("address"))
            {
                ipaddress = this.connectionParameters["address"].ToString();
            }
            return ipaddress;
        }
        
        public void UnlockSecurity()
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.UnlockSecurity(): Started");
        }
        
        public void LockSecurity()
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.LockSecurity(): Started");
        }
        
        /// <summary>
        /// This query and the other fax and Keisyou queries below answer false without reading the
        /// model. Of this group, only IsSmimeCertificateSupported is taken from the model.
        /// </summary>
        public bool IsIFaxSupported()
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.IsIFaxSupported(): Started");
            return false;
        }
        
        public bool IsFaxSupported()
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.IsFaxSupported(): Started");
            return false;
        }
        
        public bool IsFaxInstalled()
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.IsFaxIntalled(): Started");
            return false;
        }
        
        public bool IsSmimeCertificateSupported()
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.IsSmimeCertificateSupported(): Started");
            // Only the exact value 1 counts as supported; 0, 2 or any other value gives false.
            return (this.model.PersonalModel.SmimeCertificate == 1);
        }
        
        public bool IsKeisyouSupported()
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.IsKeisyouSupported(): Started");
            return false;
        }
        
        public bool IsFaxEncriptionVisible()
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.IsFaxEncriptionVisible(): Started");
            return false;
        }
        
        public List<int> GetAvailableEncryptionKeys()
        {
            return this.encryptionKeys;
        }
        
        public void Submit()
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.Submit(): Started");
        }
        
        /// <summary>
        /// Only records the cancellation in submitCancelled and logs; nothing is sent to the
        /// device.
        /// </summary>
        public void CancelSubmit()
        {
            this.submitCancelled = true;
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.CancelSubmit(): Started");
        }
        
        /// <summary>
        /// Returns null, whereas GetUnusedPropertyIndexes and GetUnusedNumbersForOneTouchKey return
        /// empty collections.
        /// </summary>
        public Dictionary<int, List<int>> GetUnusedContactGroupIndexes(bool toAdd)
        {
            return null;
        }
        
        /// <summary>
        /// Explicit add/remove accessors forward to the private operationResult delegate, which the
        /// class raises itself through OnOperationResult.
        /// </summary>
        public event OperationResultDelegate OperationResultEvent
        {
            add
            {
                this.operationResult += value;
            }
            remove
            {
                this.operationResult -= value;
            }
        }
        
        /// <summary>
        /// Returns without invoking callBack.
        /// </summary>
        public void LoadDataViaCallBack(OperationResultDelegate callBack)
        {
        }
        
        public List<int> GetPropertyIds()
        {
            return null;
        }
        
        public List<int> GetContactIds(int indvId)
        {
            return null;
        }
        
        public List<int> GetGroupIds(int indvId)
        {
            return null;
        }
        
        public List<int> GetKeyIds(int indvId)
        {
            return null;
        }
        
        public AddressBookIndividualModel GetIndvModel()
        {
            return this.model;
        }
        
        /// <summary>
        /// Returns without invoking callBack, whatever includeOtk is.
        /// </summary>
        public void LoadIndividualDataViaCallBack(OperationResultDelegate callBack, bool includeOtk)
        {
        }
        
        public IndvAddressValue GetIndvMainRecord(int id, bool findById)
        {
            return null;
        }
        
        public IndvPersonalAddressValue GetIndvPersonalRecord(int id, int indvID)
        {
            return null;
        }
        
        public IndvGroupAddressValue GetIndvGroupRecord(int id, int indvID)
        {
            return null;
        }
        
        /// <summary>
        /// Returns without invoking callBack, whatever ID and clr are.
        /// </summary>
        public void LoadIndvPersonalDataViaCallBack(OperationResultDelegate callBack, int ID, bool clr)
        {
        }
        
        public void EditIndvRecord(IndvAddressValue indvAdd)
        {
        }
        
        public void EditIndvPersonalRecord(IndvPersonalAddressValue person)
        {
        }
        
        public void EditIndvGroupRecord(IndvGroupAddressValue group)
        {
        }
        
        /// <summary>
        /// Returns a new empty list on each call, not null.
        /// </summary>
        public List<int> GetUnusedPropertyIndexes(bool toAdd)
        {
            return new List<int>();
        }
        
        public int AddIndividualRecord(IndvAddressValue indv)
        {
            return 0;
        }
        
        public int AddIndvPersonalRecord(IndvPersonalAddressValue person)
        {
            return 0;
        }
        
        public int AddIndvGroupRecord(IndvGroupAddressValue group)
        {
            return 0;
        }
        
        public void RemoveIndividualRecord(int id)
        {
        }
        
        public void RemoveIndvPersonalRecord(IndvPersonalAddressValue contact)
        {
        }
        
        public void RemoveIndvGroupRecord(IndvGroupAddressValue group)
        {
        }
        
        public IndvPersonalAddressValue GetIndvPersonalTOCRecord(int index, int indvID)
        {
            return null;
        }
        
        public IndvGroupAddressValue GetIndvGroupTOCRecord(int index, int indvID)
        {
            return null;
        }
        
        public int GetIndvOneTouchKeysCount(int INDVID)
        {
            return 0;
        }
        
        /// <summary>
        /// Returns -1, unlike GetIndvOneTouchKeysCount, which returns 0; GetUsersCount also returns
        /// -1.
        /// </summary>
        public int GetIndvOneTouchKeysCountFromDevice(int INDV_ID)
        {
            return -1;
        }
        
        /// <summary>
        /// Returns a fresh, empty UsersListValue rather than null.
        /// </summary>
        public UsersListValue GetUserList()
        {
            return new UsersListValue();
        }
        
        public int GetUsersCount()
        {
            return -1;
        }
        
        /// <summary>
        /// Both this controller's flag and the model's BRAVALIA capability must be true.
        /// </summary>
        public bool IsSupportOneTouchKey
        {
            get
            {
                // The && short-circuits, so BravaliaModel is read only when oneTouchKeySupported
                // is true.
                return (this.oneTouchKeySupported && this.model.BravaliaModel.IsSupportOneTouchKey);
            }
        }
        
        public Dictionary<int, List<int>> GetUnusedNumbersForOneTouchKey()
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.GetUnusedNumbersForOneTouchKey(): Started");
            return new Dictionary<int, List<int>>();
        }
        
        /// <summary>
        /// Returns -1, where the other Add methods in this class return 0.
        /// </summary>
        public int AddIndvOneTouchKeyRecord(IndvOneTouchKeyValue oneTouchKey)
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.AddIndvOneTouchKeyRecord(): Started");
            return -1;
        }
        
        public void EditIndvOneTouchKeyRecord(IndvOneTouchKeyValue oneTouchKey)
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.EditIndvOneTouchKeyRecord(): Started");
        }
        
        public void RemoveIndvOneTouchKeyRecord(IndvOneTouchKeyValue oneTouchKey)
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.RemoveIndvOneTouchKeyRecord(): Started");
        }
        
        /// <summary>
        /// Returns a new default IndvOneTouchKeyValue, never null, whatever index and indvID are.
        /// </summary>
        public IndvOneTouchKeyValue GetOneTouchKeyRecordByIndex(int index, int indvID)
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.GetOneTouchKeyRecordByIndex(): Started");
            return new IndvOneTouchKeyValue();
        }
        
        public void SubmitOneTouchKeys()
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.SubmitOneTouchKeys(): Started");
        }
        
        public IEnumerable<IndvOneTouchKeyValue> LoadOneTouchKeyData()
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.LoadOneTouchKeyData(): Started");
            // An empty list, so enumerating it yields nothing.
            return new List<IndvOneTouchKeyValue>();
        }
        
        public void LoadOneTouchKeyDataViaCallback(OperationResultDelegate callback, int indvID)
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.LoadOneTouchKeyDataViaCallback(): Started");
        }
        
        public void ReInitializeOneTouchKey()
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.ReInitializeOneTouchKey(): Started");
        }
        
        /// <summary>
        /// Answers true for any input, including null, without inspecting it.
        /// </summary>
        public bool IsAlreadyExistOneTouchKey(IndvOneTouchKeyValue oneTouchKey)
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.IsAlredyExistOneTouchKey(): Started");
            return true;
        }
        
        private void IsBookAlreadyUsing()
        {
            AddressBookIndividualController.Logger.LogDebug("DeviceAddressBookController.IsBookAlreadyUsing(): Started");
        }
        
        /// <summary>
        /// Compares each text field of a personal record with the matching field of the model's
        /// personal description, using the model field's Length as the maximum; a null model field
        /// means no limit. Only DisplayName and DisplayNameKana may be null on the record side. The
        /// other record fields are read with .Length directly, so they must be non-null whenever
        /// the matching model field is set. Because &amp;= does not short-circuit, every check runs
        /// even after one has failed.
        /// </summary>
        private bool CheckPersonalFieldLengths(IndvPersonalAddressValue record)
        {
            bool valid = true;
            // For example, with a model Name of length 20, a 21-character DisplayName makes valid
            // false, while a null DisplayName passes.
            valid &= ((record.DisplayName == null) 
                        || (this.model.PersonalModel.Name == null) 
                        || (record.DisplayName.Length <= this.model.PersonalModel.Name.Length));
            valid &= ((record.DisplayNameKana == null) 
                        || (this.model.PersonalModel.Subname == null) 
                        || (record.DisplayNameKana.Length <= this.model.PersonalModel.Subname.Length));
            valid &= ((this.model.PersonalModel.Company == null) 
                        || (record.SendCorpName.Length <= this.model.PersonalModel.Company.Length));
            valid &= ((this.model.PersonalModel.Recipient == null) 
                        || (record.SendAddrName.Length <= this.model.PersonalModel.Recipient.Length));
            valid &= ((this.model.PersonalModel.Department == null) 
                        || (record.SendPostName.Length <= this.model.PersonalModel.Department.Length));
            valid &= ((this.model.PersonalModel.Email == null) 
                        || (record.MailAddress.Length <= this.model.PersonalModel.Email.Length));
            valid &= ((this.model.PersonalModel.FtpHostname == null) 
                        || (record.FtpHostName.Length <= this.model.PersonalModel.FtpHostname.Length));
            valid &= ((this.model.PersonalModel.FtpPath == null) 
                        || (record.FtpPath.Length <= this.model.PersonalModel.FtpPath.Length));
            valid &= ((this.model.PersonalModel.FtpLogin == null) 
                        || (record.FtpLoginName.Length <= this.model.PersonalModel.FtpLogin.Length));
            valid &= ((this.model.PersonalModel.FtpPassword == null) 
                        || (record.FtpLoginPasswd.Length <= this.model.PersonalModel.FtpPassword.Length));
            valid &= ((this.model.PersonalModel.SmbHostname == null) 
                        || (record.SmbHostName.Length <= this.model.PersonalModel.SmbHostname.Length));
            valid &= ((this.model.PersonalModel.SmbLogin == null) 
                        || (record.SmbLoginName.Length <= this.model.PersonalModel.SmbLogin.Length));
            valid &= ((this.model.PersonalModel.SmbPassword == null) 
                        || (record.SmbLoginPasswd.Length <= this.model.PersonalModel.SmbPassword.Length));
            valid &= ((this.model.PersonalModel.SmbPath == null) 
                        || (record.SmbPath.Length <= this.model.PersonalModel.SmbPath.Length));
            valid &= ((this.model.PersonalModel.FaxNumber == null) 
                        || (record.FaxNumber.Length <= this.model.PersonalModel.FaxNumber.Length));
            valid &= ((this.model.PersonalModel.FaxPassword == null) 
                        || (record.FaxPassword.Length <= this.model.PersonalModel.FaxPassword.Length));
            valid &= ((this.model.PersonalModel.FaxSubaddress == null) 
                        || (record.FaxSubaddress.Length <= this.model.PersonalModel.FaxSubaddress.Length));
            valid &= ((this.model.PersonalModel.IFaxAddress == null) 
                        || (record.InetFAXAddr.Length <= this.model.PersonalModel.IFaxAddress.Length));
            return valid;
        }
        
        /// <summary>
        /// Null names are replaced by empty strings first, so a group without a name always passes
        /// that check; a null model field again means no limit.
        /// </summary>
        private bool CheckGroupFieldLengths(IndvGroupAddressValue group)
        {
            bool valid = true;
            string displayName = ((group.DisplayName == null) ? "" : group.DisplayName);
            string displayNameKana = ((group.DisplayNameKana == null) ? "" : group.DisplayNameKana);
            valid &= ((this.model.GroupModel.Name == null) 
                        || (displayName.Length <= this.model.GroupModel.Name.Length));
            valid &= ((this.model.GroupModel.Subname == null) 
                        || (displayNameKana.Length <= this.model.GroupModel.Subname.Length));
            return valid;
        }
        
        /// <summary>
        /// Passes this controller as the sender; with no subscribers, the null check makes the call
        /// a no-op.
        /// </summary>
        private void OnOperationResult(GroupOperationResultDescription description)
        {
            if ((this.operationResult != null))
            {
                this.operationResult.Invoke(this, description);
            }
        }
    }
}
