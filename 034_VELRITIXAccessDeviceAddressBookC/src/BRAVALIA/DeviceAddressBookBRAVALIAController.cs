/*
 * Connects an address-book front end to a device's SOAP address-book service and to its panel
 * one-touch-key service. Records are read in pages into local arrays. Add, edit and remove
 * requests wait in per-kind queues until Submit sends them to the device in batches sized by the
 * model. Every device call runs in a fresh session: Relogin opens it and a finally block closes it
 * with Logout. Item outcomes are grouped per batch and passed to OnOperationResultEvent, which
 * collects Results, remembers the first error and raises OperationResultEvent. Contacts and groups
 * share one number space; one-touch keys are numbered separately.
 */
using Compat.Memory;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;

using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.LoginController;

using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBook;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;

using VELRITIX.AccessDevice.AddressBookController.Exceptions;
using VELRITIX.AccessDevice.AddressBookController.ModelHandling;
using VELRITIX.AccessDevice.AddressBookController.Operators;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBook.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Common.Security;
using static VELRITIX.AccessDevice.AddressBookController.ModelHandling.AddressBookModel;
using static VELRITIX.Utility.DomainModel.AddressBook.PersonalAddressValue;
using static VELRITIX.AccessDevice.DeviceController.LoginController.LoginController;

using AbResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBook.RESULT_CODE_TYPE;
using PanelResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.RESULT_CODE_TYPE;
using AbAddressType = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBook.ADDRESS_TYPE;
using PanelAddressType = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.ADDRESS_TYPE;
using ON_OFF_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.ON_OFF_TYPE;
using ModelHandler = VELRITIX.AccessDevice.AddressBookController.ModelHandling.ModelHandler;
using get_service_informationRequest = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.get_service_informationRequest;

namespace VELRITIX.AccessDevice.AddressBookController.BRAVALIA
{
    /// <summary>
    /// Address book controller for BRAVALIA (Managed code) based devices
    /// </summary>
    public class DeviceAddressBookBRAVALIAController : IDeviceAddressBookController
    {
        /// <summary>
        /// AdaptorParams file
        /// </summary>
        private AdaptorParams _adaptorParams;

        /// <summary>
        /// Milliseconds to sleep when a paged read gets SYSTEM_BUSY. The read loops retry without a
        /// limit, so only the cancel flag or a different result code ends the waiting.
        /// </summary>
        protected const int waitForAWhileConst = 1000;
        /// <summary>
        /// Lower bound in milliseconds for both SOAP client timeouts set in the constructor: a
        /// configured SoapTimeout of 10000 becomes 30000, while 60000 is kept. It is also the
        /// timeout passed to the operator's person count.
        /// </summary>
        protected const int minTimeOut = 30000;

        /// <summary>
        /// SNMP connection values from SnmpParams.ToHashtable. They build the adaptor targets for
        /// both operators, and GetIPAddress reads them under the "address" key.
        /// </summary>
        private readonly Hashtable _parameters;
        /// <summary>
        /// Model description that supplies maximum counts, batch sizes and device generation. The
        /// constructor does not finish when the model or its BravaliaModel is missing.
        /// </summary>
        private readonly AddressBookModel _model;
        /// <summary>
        /// Operator created by InitialLoad. It answers the capability questions and the device-side
        /// record counts, separately from the SOAP clients.
        /// </summary>
        private AddrBookOp _addrBookOp;

        protected bool isKeisyouSupported;
        protected bool isIFaxSupported;
        protected bool isFaxSupported;
        protected bool isFaxInstalled;

        /// <summary>
        /// Set only by CancelSubmit and checked at each turn of the read and submit loops. Submit,
        /// LoadDataViaCallBack, LoadOneTouchKeyData, ReadAllOneTouchKeysFromDevice and
        /// SubmitOneTouchKeys clear it when they start.
        /// </summary>
        private bool _cancel;
        /// <summary>
        /// Cursor into _unusedIndexes. Submit resets it to 0, and each new contact or group with a
        /// negative Id takes the number at the cursor and advances it.
        /// </summary>
        private int _unusedIndexPosition;
        private readonly ILoginController _loginController;

        /// <summary>
        /// Logger for DeviceAddressBookBRAVALIAController
        /// </summary>
        private static readonly Lazy<ILogger<DeviceAddressBookBRAVALIAController>> _lazyLogger =
            IoC.Instance().GetLazy<ILogger<DeviceAddressBookBRAVALIAController>>();

        private static ILogger<DeviceAddressBookBRAVALIAController> _logger => _lazyLogger.Value;

        /// <summary>
        /// Session token from the last successful Login. While it is non-null, Login returns it
        /// without contacting the device; Logout clears it.
        /// </summary>
        private USERTOKEN_ENTRY _userToken;
        /// <summary>
        /// Set by OnOperationResultEvent when any item result is not OK. Only the two clear methods
        /// reset it, and they use it to decide whether their summary result is an error.
        /// </summary>
        private bool _wasError;
        /// <summary>
        /// First failing item message since the last reset. Later errors do not overwrite it while
        /// _wasError stays true.
        /// </summary>
        private string _lastErrMessage;

        /// <summary>
        /// Lookup from SENDING_SIZE_TYPE to IFaxPaperSize, filled by the static constructor.
        /// dicSize2 holds the same pairs reversed, so both directions agree for every mapped size.
        /// </summary>
        public static Dictionary<SENDING_SIZE_TYPE, IFaxPaperSize> dicSize1 = new Dictionary<SENDING_SIZE_TYPE, IFaxPaperSize>();
        public static Dictionary<IFaxPaperSize, SENDING_SIZE_TYPE> dicSize2 = new Dictionary<IFaxPaperSize, SENDING_SIZE_TYPE>();

        /// <summary>
        /// Raised from OnOperationResultEvent with each batch of item results, except while
        /// _dataChanged is false during a clear.
        /// </summary>
        public event OperationResultDelegate OperationResultEvent;

        public bool isDataChanged { get; set; }

        /// <summary>
        /// Security operator built in the constructor from the credentials and this controller. It
        /// gets its own SNMP target and is the first argument when the AddrBookOp is created.
        /// </summary>
        private SecurityOp SecurityOperator { get; set; }

        /// <summary>
        /// Exposes the sub-operations gathered from every batch passed to OnOperationResultEvent.
        /// This class only appends to the list, so it covers the whole life of the controller.
        /// </summary>
        public IList<SubOperation> Results
        {
            get
            {
                return _results;
            }
        }

        /// <summary>
        /// Starts true; InitialLoad replaces it with the operator's answer.
        /// </summary>
        protected bool isFaxEncriptionVisible = true;
        /// <summary>
        /// Key numbers reported by the operator during InitialLoad. GetAvailableEncryptionKeys
        /// returns this same list instance.
        /// </summary>
        private List<int> _availableEncryptionKeys = new List<int>();
        /// <summary>
        /// SOAP client for contact and group calls. The constructor replaces it with a new instance
        /// before it sets the URL and timeout.
        /// </summary>
        private readonly AddressBookService _addressBookService = new AddressBookService();
        /// <summary>
        /// Contacts as last read from the device. Lookups, counts, TOC access and free-number
        /// calculation all read this array; loads and clears always replace it with a non-null
        /// array.
        /// </summary>
        private PERSONAL_ADDRESS_ENTRY[] _contacts = new PERSONAL_ADDRESS_ENTRY[0];
        private GROUP_ADDRESS_ENTRY[] _groups = new GROUP_ADDRESS_ENTRY[0];
        /// <summary>
        /// Entries sent in add batches. They let lookups and number checks see new records before
        /// the device is read again; entries go in before the device call and leave only through
        /// CleanAllChaches.
        /// </summary>
        private readonly List<PERSONAL_ADDRESS_ENTRY> _addedContactEntries = new List<PERSONAL_ADDRESS_ENTRY>();
        private readonly List<GROUP_ADDRESS_ENTRY> _addedGroupEntries = new List<GROUP_ADDRESS_ENTRY>();
        /// <summary>
        /// Queues of pending changes. The public Add, Edit and Remove methods append under a lock
        /// on the list, and the submit methods drain them with MoveFromListToListItemsWithLock,
        /// which locks the same list.
        /// </summary>
        private readonly List<GroupAddressValue> _casheAddGroups = new List<GroupAddressValue>();
        private readonly List<PersonalAddressValue> _casheAddPersons = new List<PersonalAddressValue>();
        private readonly List<GroupAddressValue> _casheEditGroups = new List<GroupAddressValue>();
        private readonly List<PersonalAddressValue> _casheEditPersons = new List<PersonalAddressValue>();
        /// <summary>
        /// Removal queues hold only record numbers, which are sent as int arrays to the delete
        /// calls.
        /// </summary>
        private readonly List<int> _casheRemoveGroups = new List<int>();
        private readonly List<int> _casheRemovePersons = new List<int>();
        /// <summary>
        /// Backing list for Results.
        /// </summary>
        private readonly List<SubOperation> _results = new List<SubOperation>();
        /// <summary>
        /// Free numbers from 1 to MaxGroups plus MaxPersons, computed by Submit and used in
        /// ascending order through _unusedIndexPosition.
        /// </summary>
        private List<int> _unusedIndexes = new List<int>();

        /// <summary>
        /// Per-call batch sizes. The constructor replaces these defaults with the BRAVALIA model
        /// values; the read sizes become the page size requested when an enumeration is created.
        /// </summary>
        protected int maxReadContactsAtATime = 10;
        protected int maxReadGroupsAtATime = 10;
        protected int maxAddGroupsAtATime = 10;
        protected int maxAddContactsAtATime = 10;
        protected int maxEditGroupsAtATime = 10;
        protected int maxEditContactsAtATime = 10;
        protected int maxRemoveGroupsAtATime = 10;
        protected int maxRemoveContactsAtATime = 10;

        /// <summary>
        /// When false, OnOperationResultEvent still records results but does not raise
        /// OperationResultEvent. The clear methods set it false for their run and restore it in
        /// finally.
        /// </summary>
        private bool _dataChanged = true;
        /// <summary>
        /// Always true in this class; IsSupportOneTouchKey also requires the model flag.
        /// </summary>
        private readonly bool _isSupportOneTouchKey = true;

        /// <summary>
        /// One-touch keys as last read from the panel service. The queues and the added-entry list
        /// below follow the same scheme as contacts and groups.
        /// </summary>
        private ONE_TOUCH_KEY_ENTRY[] _oneTouchKeys = new ONE_TOUCH_KEY_ENTRY[0];
        private readonly List<OneTouchKeyValue> _casheAddOneTouchKeys = new List<OneTouchKeyValue>();
        private readonly List<int> _casheRemoveOneTouchKeys = new List<int>();
        private readonly List<OneTouchKeyValue> _casheEditOneTouchKeys = new List<OneTouchKeyValue>();
        private readonly List<ONE_TOUCH_KEY_ENTRY> _addedOneTouchKeyEntries = new List<ONE_TOUCH_KEY_ENTRY>();
        /// <summary>
        /// Separate SOAP client for the panel settings service that serves one-touch keys. Its
        /// sessions are opened with ServiceKind.PanelService.
        /// </summary>
        private readonly PanelSettingService _oneTouchService = new PanelSettingService();

        /// <summary>
        /// Default batch sizes for one-touch calls. The constructor overwrites them from the model,
        /// which readonly fields allow inside a constructor.
        /// </summary>
        private readonly int maxRemoveOneTouchKeysAtATime = 3;
        private readonly int maxAddOneTouchKeysAtATime = 3;
        private readonly int maxEditOneTouchKeysAtATime = 3;
        private readonly int maxReadOneTouchKeysAtATime = 3;

        /// <summary>
        /// Fills both size dictionaries once per process. AddSizePair uses Dictionary.Add, so a
        /// repeated size would throw during type initialisation.
        /// </summary>
        static DeviceAddressBookBRAVALIAController()
        {
            AddSizePair(SENDING_SIZE_TYPE.B4, IFaxPaperSize.B4);
            AddSizePair(SENDING_SIZE_TYPE.A4, IFaxPaperSize.A4);
            AddSizePair(SENDING_SIZE_TYPE.A3, IFaxPaperSize.A3);
            AddSizePair(SENDING_SIZE_TYPE.LEGAL, IFaxPaperSize.Legal);
            AddSizePair(SENDING_SIZE_TYPE.LEDGER, IFaxPaperSize.Ledger);
            AddSizePair(SENDING_SIZE_TYPE.FOLIO, IFaxPaperSize.Folio);
            AddSizePair(SENDING_SIZE_TYPE.LETTER, IFaxPaperSize.Letter);
        }

        /// <summary>
        /// Builds a ready controller. It resolves the model, creates the security operator and its
        /// target, copies the batch sizes, points both SOAP clients at the device, checks a Level1
        /// login, opens a token session, then loads capabilities and the chain id. Any failing step
        /// throws, so every constructed instance has passed both logins.
        /// </summary>
        public DeviceAddressBookBRAVALIAController(Hashtable parameters, string basedModelName, string[] credentials, AdaptorParams adaptorParamss)
        {
            this._parameters = parameters;
            // SOAP settings supply the device URI and timeout for both clients below.
            SoapParams soapParams = adaptorParamss.AdaptorSoapParams;
            // Model lookup by basedModelName. A null result is examined only after InitOperator
            // below.
            ModelHandler modelHandler = ModelHandler.GetModelHandler();
            this._model = modelHandler.GetAddressBookModelGroupHandler().GetABModel(basedModelName);
            this._adaptorParams = adaptorParamss;
            this.SecurityOperator = new SecurityOp(credentials, this);
            InitOperator(this.SecurityOperator, this._parameters);

            // The model check comes after InitOperator has already used the parameters;
            // construction still fails here if no model or BRAVALIA model exists.
            if (this._model == null)
            {
                _logger.LogWarning("DeviceAddressBookBRAVALIAController.DeviceAddressBookBRAVALIAController(): Cannot find model '" + basedModelName + "', possible this model is not support AddressBook");
                throw new GenericControllerException("ab_unsupported_device" + basedModelName, OperationStatusInfo.ErrorUnsupportedDevice);
            }
            if (this._model.BravaliaModel == null)
            {
                _logger.LogWarning("DeviceAddressBookBRAVALIAController.DeviceAddressBookBRAVALIAController(): '" + basedModelName + "' model is not support AddressBook in BRAVALIA");
                throw new GenericControllerException("ab_unsupported_device" + basedModelName, OperationStatusInfo.ErrorUnsupportedDevice);
            }

            // Login controller bound to the same adaptor parameters and to the model's based name.
            // It serves both the Level1 check and the token sessions.
            this._loginController = LoginController.GetLoginController(adaptorParamss, this._model.BasedModelName, string.Empty);

            // Model-specific limits override the field defaults. A model value of 1 makes each
            // submit send one record per device call.
            this.maxReadContactsAtATime = this._model.BravaliaModel.ReadContacts;
            this.maxReadGroupsAtATime = this._model.BravaliaModel.ReadGroups;
            this.maxAddContactsAtATime = this._model.BravaliaModel.AddContacts;
            this.maxAddGroupsAtATime = this._model.BravaliaModel.AddGroups;
            this.maxEditContactsAtATime = this._model.BravaliaModel.EditContacts;
            this.maxEditGroupsAtATime = this._model.BravaliaModel.EditGroups;
            this.maxRemoveContactsAtATime = this._model.BravaliaModel.DelContacts;
            this.maxRemoveGroupsAtATime = this._model.BravaliaModel.DelGroups;
            this.maxAddOneTouchKeysAtATime = this._model.BravaliaModel.AddOneTouchKeys;
            this.maxEditOneTouchKeysAtATime = this._model.BravaliaModel.EditOneTouchKeys;
            this.maxReadOneTouchKeysAtATime = this._model.BravaliaModel.ReadOneTouchKeys;
            this.maxRemoveOneTouchKeysAtATime = this._model.BravaliaModel.DelOneTouchKeys;

            // The fixed host prefix of the generated service URL is swapped for the device's SOAP
            // URI, so the client talks to this device.
            this._addressBookService = new AddressBookService();
            this._addressBookService.Url = this._addressBookService.Url.Replace("http://127.0.0.1:9090", soapParams.Uri);
            this._addressBookService.Timeout = soapParams.SoapTimeout;
            // Timeout floor: a SoapTimeout below minTimeOut is raised to it.
            if (this._addressBookService.Timeout < minTimeOut)
            {
                this._addressBookService.Timeout = minTimeOut;
            }

            // The panel client gets the same URI replacement and the same timeout floor.
            this._oneTouchService.Url = this._oneTouchService.Url.Replace("http://127.0.0.1:9090", soapParams.Uri);
            this._oneTouchService.Timeout = soapParams.SoapTimeout;
            if (this._oneTouchService.Timeout < minTimeOut)
            {
                this._oneTouchService.Timeout = minTimeOut;
            }

            // The Level1 login must succeed before any token is requested. A failure surfaces as
            // AddressBookAuthenticationException with ErrorAuthentication.
            if (!this._loginController.Login(LoginLevel.Level1, LoginLevel.Level1))
            {
                throw new AddressBookAuthenticationException("Authentication LoginLevel.Level1 failed.", OperationStatusInfo.ErrorAuthentication);
            }

            // Order matters: Login stores _userToken, which GetServiceInformation needs, while
            // InitialLoad only uses the operator. The token stays held after construction until
            // the first Relogin or LockSecurity.
            Login(ServiceKind.AddressBookService);
            InitialLoad();
            GetServiceInformation();
        }

        /// <summary>
        /// Factory entry point. It validates the inputs, converts the SNMP params to a hashtable,
        /// sets the model's feature list on the SOAP params, then constructs. A null or empty model
        /// name is rejected before any device contact, and so are credentials that are not exactly
        /// two strings.
        /// </summary>
        public static IDeviceAddressBookController GetController(SnmpParams snmpParams, string basedModelName, string[] credentials, AdaptorParams adaptorParamss)
        {
            if (snmpParams == null)
            {
                throw new ArgumentNullException(nameof(snmpParams));
            }
            // Null or empty model names are reported as an unsupported device.
            if (basedModelName == null || basedModelName.Equals(string.Empty))
            {
                throw new GenericControllerException("Device " + basedModelName + " does not support address book", OperationStatusInfo.ErrorUnsupportedDevice);
            }
            if (credentials == null || credentials.Length != 2)
            {
                throw new Exception("ab_illegal_credentials");
            }
            Hashtable parameters = snmpParams.ToHashtable();
            // Sets the feature list on the passed SOAP params before the constructor reads them.
            adaptorParamss.AdaptorSoapParams.SetFeatureList(basedModelName);
            return new DeviceAddressBookBRAVALIAController(parameters, basedModelName, credentials, adaptorParamss);
        }

        /// <summary>
        /// Maps any exception to an AddressBookControllerException after logging it, its inner
        /// exception and the current stack. The checks run in order. An
        /// AddressBookControllerException passes through unchanged. A WebException timeout, direct
        /// or as InnerException, becomes ErrorTimeout. Other web, IO and SoapClientException errors
        /// become ErrorConnection. Everything else becomes ErrorFrameworkUnknown, with the original
        /// kept as inner exception.
        /// </summary>
        private Exception ConvertException(Exception e)
        {
            _logger.LogError("DeviceAddressBookBRAVALIAController.ConvertException(): Exception for convertion = ", e);
            if (e.InnerException != null)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.ConvertException(): e.InnerException = {0}", e.InnerException);
            }
            _logger.LogError("DeviceAddressBookBRAVALIAController.ConvertException(): Current Environment.StackTrace = {0}", Environment.StackTrace);

            // Checked first, so status codes chosen elsewhere in this class survive conversion.
            if (e is AddressBookControllerException)
            {
                return e;
            }
            if (e is WebException webException && webException.Status == WebExceptionStatus.Timeout)
            {
                return new AddressBookControllerException("Timeout expired", OperationStatusInfo.ErrorTimeout, e);
            }
            // Covers timeouts that the SOAP layer wraps in another exception.
            if (e.InnerException is WebException innerWebException && innerWebException.Status == WebExceptionStatus.Timeout)
            {
                return new AddressBookControllerException("Timeout expired", OperationStatusInfo.ErrorTimeout, e);
            }
            if (e is WebException || e is IOException || e is SoapClientException)
            {
                return new AddressBookControllerException("Connection problem", OperationStatusInfo.ErrorConnection, e);
            }
            return new AddressBookControllerException("Unknown error", OperationStatusInfo.ErrorFrameworkUnknown, e);
        }

        /// <summary>
        /// Creates the address-book operator, attaches the model and an SNMP target, and caches the
        /// capability flags and encryption keys that the conversion methods read. Always returns
        /// true; failures leave as exceptions.
        /// </summary>
        public bool InitialLoad()
        {
            this._addrBookOp = new AddrBookOp(this.SecurityOperator, null);
            this._addrBookOp.Model = GetModel();
            InitOperator(this._addrBookOp, this._parameters);
            this.isIFaxSupported = this._addrBookOp.CheckIsIFaxSupported();
            this.isFaxSupported = this._addrBookOp.CheckIsFaxSupported();
            this.isFaxInstalled = this._addrBookOp.CheckIsFaxInstalled();
            this.isKeisyouSupported = this._addrBookOp.CheckIsKeisyouSupported();
            // The fax encryption key list and visibility flag come from the operator, not from the
            // SOAP service.
            this._availableEncryptionKeys = this._addrBookOp.GetAvailableEnkryptionKeys();
            this.isFaxEncriptionVisible = this._addrBookOp.CheckIsFaxEncriptionVisible();
            return true;
        }

        public DeviceGenerations GetDeviceGeneration()
        {
            return this._model.DeviceGeneration;
        }

        /// <summary>
        /// Gives an operator an SNMP target built from the parameter hashtable through the
        /// AdaptorFactory singleton. When the factory instance is null it throws with
        /// OptionsStatus_abAdaptorFactoryUnavailable.
        /// </summary>
        public static void InitOperator(BaseOp oper, Hashtable parameters)
        {
            AdaptorFactory factory = AdaptorFactory.Instance;
            if (factory == null)
            {
                throw new AddressBookControllerException("Cannot acquire instance of AdaptorFactory", OperationStatusInfo.OptionsStatus_abAdaptorFactoryUnavailable);
            }
            string adaptorType = AdaptorFactory.ADAPTOR_TYPES.Snmp.ToString();
            Target target = factory.GetTarget(adaptorType, parameters);
            oper.Target = target;
        }

        /// <summary>
        /// Returns the cached token when one is held. Otherwise it asks the login controller for a
        /// session, with administrator-only mode read from a device property. Each failure code
        /// maps to its own OperationStatusInfo. The catch clears the token and rethrows through
        /// ConvertException; other exception types are first wrapped as authentication errors.
        /// </summary>
        private USERTOKEN_ENTRY Login(ServiceKind serviceKind)
        {
            if (this._userToken != null)
            {
                return this._userToken;
            }
            try
            {
                bool isAdministratorsOnly = false;
                LoginResult loginResult;
                // A failure reading the restriction property is logged, and login continues with
                // isAdministratorsOnly false.
                try
                {
                    isAdministratorsOnly = IsAdministratorsOnly(serviceKind);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Login(): Local authentication identification error");
                }
                // The login controller issues the token; only Success stores it.
                loginResult = this._loginController.Login(isAdministratorsOnly);
                switch (loginResult.ResultCode)
                {
                    case LoginResult.LoginResultCodeType.Success:
                        this._userToken = loginResult.UserToken;
                        return this._userToken;
                    case LoginResult.LoginResultCodeType.InternalError:
                        throw new AddressBookControllerException("Internal error", OperationStatusInfo.LoginStatus_InternalError);
                    case LoginResult.LoginResultCodeType.InvalidPasswordError:
                        throw new AddressBookControllerException("Invalid Password Error", OperationStatusInfo.LoginStatus_InvalidPasswordError);
                    case LoginResult.LoginResultCodeType.InvalidPasswordOrUserError:
                        throw new AddressBookControllerException("Invalid Password Or User Error", OperationStatusInfo.LoginStatus_InvalidPasswordOrUserError);
                    case LoginResult.LoginResultCodeType.InvalidUserIdError:
                        throw new AddressBookControllerException("Invalid User Id Error", OperationStatusInfo.LoginStatus_InvalidUserIdError);
                    case LoginResult.LoginResultCodeType.PasswordPolicyError:
                        throw new AddressBookControllerException("Password Policy Error", OperationStatusInfo.LoginStatus_PasswordPolicyError);
                    case LoginResult.LoginResultCodeType.AuthenticationError:
                        // This code alone raises the authentication exception type, with a message
                        // that points the user to the communication settings.
                        throw new AddressBookAuthenticationException("Authentication failed. Verify the User list user name and password in Communication Settings and try again.", OperationStatusInfo.ErrorAuthentication);
                    case LoginResult.LoginResultCodeType.AccountLockoutError:
                        throw new AddressBookControllerException("Account Lockout Error", OperationStatusInfo.LoginStatus_AccountLockoutError);
                    case LoginResult.LoginResultCodeType.DeepSleepNowError:
                        throw new AddressBookControllerException("Deep Sleep Now Error", OperationStatusInfo.LoginStatus_DeepSleepNowError);
                    case LoginResult.LoginResultCodeType.DomainNameError:
                        throw new AddressBookControllerException("Domain Name Error", OperationStatusInfo.LoginStatus_DomainNameError);
                    case LoginResult.LoginResultCodeType.InvalidAuthenticationTypeError:
                        throw new AddressBookControllerException("Invalid Authentication Type Error", OperationStatusInfo.LoginStatus_InvalidAuthenticationTypeError);
                    case LoginResult.LoginResultCodeType.InvalidTokenError:
                        throw new AddressBookControllerException("Invalid Token Error", OperationStatusInfo.LoginStatus_InvalidTokenError);
                    case LoginResult.LoginResultCodeType.KerberosSkewError:
                        throw new AddressBookControllerException("Kerberos Skew Error", OperationStatusInfo.LoginStatus_KerberosSkewError);
                    case LoginResult.LoginResultCodeType.NotSupportedError:
                        throw new AddressBookControllerException("Not Supported Error", OperationStatusInfo.LoginStatus_NotSupportedError);
                    case LoginResult.LoginResultCodeType.OutOfLoginSessionError:
                        throw new AddressBookControllerException("Out Of Login Session Error", OperationStatusInfo.LoginStatus_OutOfLoginSessionError);
                    case LoginResult.LoginResultCodeType.PasswordExpiredError:
                        throw new AddressBookControllerException("Password Expired Error", OperationStatusInfo.LoginStatus_PasswordExpiredError);
                    // Unknown codes throw a plain Exception, which the catch below wraps as an
                    // authentication error.
                    default:
                        this._userToken = null;
                        throw new Exception("Unknown error");
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.Login(): Exception caught:", ex);
                // Clearing the token makes the next Login ask the device again instead of reusing
                // a failed session.
                this._userToken = null;
                if (ex is AddressBookControllerException)
                {
                    throw ConvertException(ex);
                }
                throw ConvertException(new AddressBookAuthenticationException(ex.Message, OperationStatusInfo.ErrorAuthentication, ex));
            }
        }

        /// <summary>
        /// Reads a device property through the device controller and returns whether it equals
        /// "Administrator Only", ignoring case. The property number depends on the service kind. A
        /// missing, failed or empty result gives false.
        /// </summary>
        private bool IsAdministratorsOnly(ServiceKind serviceKind)
        {
            IMultiSetStatefulDeviceController controller = VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(this._model.BasedModelName, this._adaptorParams);
            int propertyId;
            switch (serviceKind)
            {
                case ServiceKind.PanelService:
                    propertyId = 31312;
                    break;
                case ServiceKind.AddressBookService:
                    propertyId = 31311;
                    break;
                default:
                    throw new Exception("Unknown service type " + serviceKind.ToString());
            }

            // The as cast yields null for other result types, which is handled like the error
            // cases.
            RequestResult result = controller.GetProperty(propertyId) as RequestResult;
            if (result == null || result.isError() || string.IsNullOrEmpty(result.StringValue))
            {
                _logger.LogWarning("IsAdministratorsOnly(): Unable to get Edit Destination Restriction property for " + serviceKind.ToString());
                return false;
            }
            _logger.LogDebug($"IsAdministratorsOnly(): {serviceKind} Edit Destination Restriction = '{result.StringValue}'");
            return result.StringValue.Equals("Administrator Only", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Ends the current session if one is held. _userToken is cleared unless the logout call
        /// throws; in that case the converted exception propagates and the token stays set.
        /// </summary>
        private void Logout()
        {
            if (this._userToken != null)
            {
                try
                {
                    this._loginController.Logout(this._userToken);
                }
                catch (Exception ex)
                {
                    _logger.LogError("DeviceAddressBookBRAVALIAController.Logout(): Exception caught:", ex);
                    throw ConvertException(ex);
                }
            }
            this._userToken = null;
        }

        /// <summary>
        /// Forces a fresh session. The read and submit methods call it before each device call, so
        /// every batch runs on a newly issued token.
        /// </summary>
        private USERTOKEN_ENTRY Relogin(ServiceKind serviceKind)
        {
            Logout();
            return Login(serviceKind);
        }

        /// <summary>
        /// Fetches service information with the current token and stores its chain_id on the
        /// address-book client. It does nothing without a token. Any exception is only logged, so
        /// construction continues on devices without this call.
        /// </summary>
        private void GetServiceInformation()
        {
            try
            {
                if (this._userToken == null)
                {
                    return;
                }
                var request = new get_service_informationRequest();
                this._addressBookService.UserToken = this._userToken;
                var response = this._addressBookService.get_service_information(request);
                this._addressBookService.ChainId = response.chain_id;
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.GetServiceInformation(): Rapid 7 check is not supported for this device ", ex);
            }
        }

        /// <summary>
        /// Reads all contacts through the enumeration protocol: create an enumeration with the page
        /// size, call get_personal_address_list until END_OF_LIST, then destroy it. SYSTEM_BUSY
        /// sleeps and repeats the request, and any code other than OK or END_OF_LIST throws
        /// ErrorUnexpectedResponse. After each page _contacts holds everything read so far, and
        /// callBack, when given, receives that page as Loading results.
        /// </summary>
        protected void ReadAllPersonalRecordsFromDevice(OperationResultDelegate callBack)
        {
            try
            {
                // Reset first, so a failed read leaves an empty array instead of stale contacts.
                this._contacts = new PERSONAL_ADDRESS_ENTRY[0];
                this._addressBookService.UserToken = this.Relogin(ServiceKind.AddressBookService);
                var enumerationRequest = new create_personal_address_enumerationRequest();
                // Page size: the device returns at most this many entries per list call.
                enumerationRequest.number = this.maxReadContactsAtATime;
                var enumerationResponse = this._addressBookService.create_personal_address_enumeration(enumerationRequest);
                _logger.LogTrace("DeviceAddressBookBRAVALIAController.ReadAllPersonalRecordsFromDevice(): enumerationResponse.result = {0}", enumerationResponse.result);
                if (enumerationResponse.result != AbResultCode.OK)
                {
                    throw new AddressBookControllerException("Unexpected response from the device", OperationStatusInfo.ErrorUnexpectedResponse);
                }

                List<PERSONAL_ADDRESS_ENTRY> tmpContacts = new List<PERSONAL_ADDRESS_ENTRY>();
                // CancelSubmit ends the loop between pages. The enumeration is still destroyed
                // below, and _contacts keeps the pages read so far.
                while (!this._cancel)
                {
                    var getListRequest = new get_personal_address_listRequest();
                    getListRequest.enumeration = enumerationResponse.enumeration;
                    var getListResponse = this._addressBookService.get_personal_address_list(getListRequest);
                    _logger.LogTrace("DeviceAddressBookBRAVALIAController.ReadAllPersonalRecordsFromDevice(): getListResponse.result = {0}", getListResponse.result);
                    if (getListResponse.result == AbResultCode.SYSTEM_BUSY)
                    {
                        _logger.LogTrace("DeviceAddressBookBRAVALIAController.ReadAllPersonalRecordsFromDevice(): Go to sleep for a while");
                        Thread.Sleep(waitForAWhileConst);
                    }
                    else
                    {
                        if (getListResponse.result != AbResultCode.OK && getListResponse.result != AbResultCode.END_OF_LIST)
                        {
                            throw new AddressBookControllerException("Unexpected response from the device", OperationStatusInfo.ErrorUnexpectedResponse);
                        }
                        // A page with no entries is allowed, for example an END_OF_LIST reply
                        // carrying nothing.
                        if (getListResponse.personal_address != null)
                        {
                            tmpContacts.AddRange(getListResponse.personal_address);
                            this._contacts = tmpContacts.ToArray();
                            if (callBack != null)
                            {
                                GroupOperationResultDescription groupOpResult = new GroupOperationResultDescription(OperationType.Loading);
                                foreach (var pae in getListResponse.personal_address)
                                {
                                    OperationResultDescription itemRes = new OperationResultDescription(GetPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(pae, false), OperationResult.PersonalAddress);
                                    groupOpResult.Results.Add(itemRes);
                                }
                                // The callback runs on the reading thread once per page, before
                                // the next page is requested.
                                callBack.Invoke(this, groupOpResult);
                            }
                        }
                        if (getListResponse.result == AbResultCode.END_OF_LIST)
                        {
                            break;
                        }
                    }
                }
                // Also reached when cancelled, when the loop ends before END_OF_LIST.
                this._contacts = tmpContacts.ToArray();

                // The enumeration is closed explicitly; a non-OK reply is treated like a failed
                // read.
                var destroyEnumerationRequest = new destroy_personal_address_enumerationRequest();
                destroyEnumerationRequest.enumeration = enumerationResponse.enumeration;
                var destroyEnumerationResponse = this._addressBookService.destroy_personal_address_enumeration(destroyEnumerationRequest);
                _logger.LogTrace("DeviceAddressBookBRAVALIAController.ReadAllPersonalRecordsFromDevice(): destroyEnumerationResponse.result = {0}", destroyEnumerationResponse.result);
                if (destroyEnumerationResponse.result != AbResultCode.OK)
                {
                    throw new AddressBookControllerException("Unexpected response from the device", OperationStatusInfo.ErrorUnexpectedResponse);
                }
                if (this._contacts == null)
                {
                    this._contacts = new PERSONAL_ADDRESS_ENTRY[0];
                }
                _logger.LogTrace("DeviceAddressBookBRAVALIAController.ReadAllPersonalRecordsFromDevice(): GetPersonalRecordsCount = {0}", this._contacts.Length);
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.ReadAllPersonalRecordsFromDevice(): Exception caught:", ex);
                throw ConvertException(ex);
            }
            finally
            {
                // Each read closes its session even on failure, so later calls start from Relogin.
                this.Logout();
            }
        }

        /// <summary>
        /// Same enumeration protocol as the contact read, for groups through
        /// get_group_address_list. Unexpected result codes map to ErrorFrameworkInternal here
        /// instead of ErrorUnexpectedResponse.
        /// </summary>
        protected void ReadAllGroupRecordsFromDevice(OperationResultDelegate callBack)
        {
            try
            {
                this._groups = new GROUP_ADDRESS_ENTRY[0];
                this._addressBookService.UserToken = this.Relogin(ServiceKind.AddressBookService);
                var enumerationRequest = new create_group_address_enumerationRequest();
                enumerationRequest.number = this.maxReadGroupsAtATime;
                var enumerationResponse = this._addressBookService.create_group_address_enumeration(enumerationRequest);
                _logger.LogTrace("DeviceAddressBookBRAVALIAController.ReadAllGroupRecordsFromDevice(): enumerationResponse.result = {0}", enumerationResponse.result);
                if (enumerationResponse.result != AbResultCode.OK)
                {
                    throw new AddressBookControllerException("Internal error", OperationStatusInfo.ErrorFrameworkInternal);
                }

                List<GROUP_ADDRESS_ENTRY> tmpGroups = new List<GROUP_ADDRESS_ENTRY>();
                while (!this._cancel)
                {
                    var getListRequest = new get_group_address_listRequest();
                    getListRequest.enumeration = enumerationResponse.enumeration;
                    var getListResponse = this._addressBookService.get_group_address_list(getListRequest);
                    _logger.LogTrace("DeviceAddressBookBRAVALIAController.ReadAllGroupRecordsFromDevice(): getListResponse.result = {0}", getListResponse.result);
                    if (getListResponse.result == AbResultCode.SYSTEM_BUSY)
                    {
                        _logger.LogTrace("DeviceAddressBookBRAVALIAController.ReadAllGroupRecordsFromDevice(): Go to sleep for a while");
                        Thread.Sleep(waitForAWhileConst);
                    }
                    else
                    {
                        if (getListResponse.result != AbResultCode.OK && getListResponse.result != AbResultCode.END_OF_LIST)
                        {
                            throw new AddressBookControllerException("Internal error", OperationStatusInfo.ErrorFrameworkInternal);
                        }
                        if (getListResponse.group_address != null)
                        {
                            tmpGroups.AddRange(getListResponse.group_address);
                            this._groups = tmpGroups.ToArray();
                            if (callBack != null)
                            {
                                GroupOperationResultDescription groupOpResult = new GroupOperationResultDescription(OperationType.Loading);
                                foreach (var gae in getListResponse.group_address)
                                {
                                    OperationResultDescription itemRes = new OperationResultDescription(GetGroupAddressValueByGROUP_ADDRESS_ENTRY(gae, false), OperationResult.GrpupAddress);
                                    groupOpResult.Results.Add(itemRes);
                                }
                                callBack.Invoke(this, groupOpResult);
                            }
                        }
                        if (getListResponse.result == AbResultCode.END_OF_LIST)
                        {
                            break;
                        }
                    }
                }
                this._groups = tmpGroups.ToArray();

                var destroyEnumerationRequest = new destroy_group_address_enumerationRequest();
                destroyEnumerationRequest.enumeration = enumerationResponse.enumeration;
                var destroyEnumerationResponse = this._addressBookService.destroy_group_address_enumeration(destroyEnumerationRequest);
                _logger.LogTrace("DeviceAddressBookBRAVALIAController.ReadAllGroupRecordsFromDevice(): destroyEnumerationResponse.result = {0}", destroyEnumerationResponse.result);
                if (destroyEnumerationResponse.result != AbResultCode.OK)
                {
                    throw new AddressBookControllerException("Internal error", OperationStatusInfo.ErrorFrameworkInternal);
                }
                if (this._groups == null)
                {
                    this._groups = new GROUP_ADDRESS_ENTRY[0];
                }
                _logger.LogTrace("DeviceAddressBookBRAVALIAController.ReadAllGroupRecordsFromDevice(): GetGroupRecordsCount = {0}", this._groups.Length);
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.ReadAllGroupRecordsFromDevice(): Exception caught:", ex);
                throw ConvertException(ex);
            }
            finally
            {
                this.Logout();
            }
        }

        /// <summary>
        /// Moves up to count items from the front of src to dest while holding a lock on src, the
        /// same lock the queueing methods take. Example: with 25 queued and count 10, items 0 to 9
        /// move and 15 remain; with 4 queued and count 10, all 4 move and src is emptied. When
        /// count equals src.Count, GetRange moves everything.
        /// </summary>
        public static void MoveFromListToListItemsWithLock<T>(List<T> src, List<T> dest, int count)
        {
            lock (src)
            {
                if (src.Count < count)
                {
                    dest.AddRange(src);
                    src.Clear();
                    return;
                }
                dest.AddRange(src.GetRange(0, count));
                src.RemoveRange(0, count);
            }
        }

        /// <summary>
        /// Drains the add-group queue batch by batch: assign numbers, convert to device entries,
        /// call add_group_address, report. currentGroupCount tracks capacity, starting from the
        /// cached _groups length. Once it equals MaxGroups, every remaining queued group is
        /// reported as rejected and the queue is emptied. A failed batch marks its items and the
        /// loop goes on; only failures outside the loop propagate.
        /// </summary>
        protected void SubmitCasheAddGroups()
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheAddGroups(): casheAddGroups.Count = {0}, maxAddGroupsAtATime = {1}", this._casheAddGroups.Count, this.maxAddGroupsAtATime);
            try
            {
                // Unlike the contact path, the group count is not re-read here; it comes from the
                // last load.
                int currentGroupCount = this._groups.Length;
                while (this._casheAddGroups.Count > 0)
                {
                    if (this._cancel)
                    {
                        _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheAddGroups(): Cancelled");
                        break;
                    }
                    GroupOperationResultDescription groupOpResult = new GroupOperationResultDescription(OperationType.AddGroup);
                    Dictionary<int, OperationResultDescription> resultsById = new Dictionary<int, OperationResultDescription>(this.maxAddGroupsAtATime);
                    try
                    {
                        // Equality is the stop condition, so all remaining groups are rejected in
                        // one report, and the cleared queue ends the while loop after continue.
                        if (this._model.MaxGroups == currentGroupCount)
                        {
                            _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheAddGroups(): model.MaxGroups = currentGroupCount");
                            foreach (var rejectedGroup in this._casheAddGroups)
                            {
                                OperationResultDescription rejectedRes = new OperationResultDescription(rejectedGroup.SubmittedId, rejectedGroup.DisplayName, OperationResult.Error);
                                rejectedRes.SetException(new AddressBookControllerException($"The maximum number of {this._model.MaxGroups} groups has been reached.", OperationStatusInfo.OptionsStatus_abMaxGroupReach));
                                groupOpResult.Results.Add(rejectedRes);
                            }
                            OnOperationResultEvent(groupOpResult);
                            this._casheAddGroups.Clear();
                            continue;
                        }

                        // Batch size is the smaller of the remaining capacity and the configured
                        // limit. With MaxGroups 50, 47 groups present and a limit of 10, three
                        // groups are taken.
                        int count = Math.Min(this._model.MaxGroups - currentGroupCount, this.maxAddGroupsAtATime);
                        List<GroupAddressValue> groupsToAdd = new List<GroupAddressValue>(count);
                        MoveFromListToListItemsWithLock(this._casheAddGroups, groupsToAdd, count);
                        List<GROUP_ADDRESS_ENTRY> entries = new List<GROUP_ADDRESS_ENTRY>();
                        foreach (var group in groupsToAdd)
                        {
                            // A negative Id means no number was chosen, so the next free shared
                            // number is assigned.
                            if (group.Id < 0)
                            {
                                group.Id = this._unusedIndexes[this._unusedIndexPosition++];
                            }
                            GROUP_ADDRESS_ENTRY entry;
                            // A conversion failure, such as a member contact not found locally, is
                            // reported for this group alone, and the group is left out of the
                            // batch.
                            try
                            {
                                entry = GetGROUP_ADDRESS_ENTRYByGroupAddressValue(group);
                            }
                            catch (Exception ex)
                            {
                                _logger.LogError("DeviceAddressBookBRAVALIAController.SubmitCasheAddGroups(): Exception caught:", ex);
                                OperationResultDescription errorRes = new OperationResultDescription(group.SubmittedId, group.DisplayName, OperationResult.Error, "");
                                errorRes.SetException(ex);
                                OnOperationResultEvent(new GroupOperationResultDescription(OperationType.AddGroup, errorRes));
                                continue;
                            }
                            // An entry id below zero is sent as 0, while resultsById still uses
                            // group.Id.
                            if (entry.name_information.id < 0)
                            {
                                entry.name_information.id = 0;
                            }
                            entries.Add(entry);
                            OperationResultDescription itemRes = new OperationResultDescription(group.SubmittedId, group.DisplayName, OperationResult.OK, "");
                            groupOpResult.Results.Add(itemRes);
                            // Keyed by number so device error_information can be matched back.
                            // Dictionary.Add throws when two queued groups carry the same Id,
                            // which fails the whole batch through the catch below.
                            resultsById.Add(group.Id, itemRes);
                        }

                        // Recorded before the call, under the lock that IsRecordNumberUsed also
                        // takes. These entries therefore count as used whatever the device
                        // answers.
                        lock (this._addedGroupEntries)
                        {
                            this._addedGroupEntries.AddRange(entries);
                        }

                        // Each batch opens its own session.
                        this._addressBookService.UserToken = this.Relogin(ServiceKind.AddressBookService);
                        var res = this._addressBookService.add_group_address(entries.ToArray());
                        _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheAddGroups(): res.result = {0}", res.result);
                        if (res.result != AbResultCode.OK)
                        {
                            string message;
                            OperationStatusInfo status;
                            // A non-OK overall result with per-item error_information marks only
                            // the listed items. Without that information the whole batch fails by
                            // throwing.
                            if (res.result == AbResultCode.DEVICE_BUSY)
                            {
                                message = "System is busy";
                                status = OperationStatusInfo.OptionsStatus_abSystemBusy;
                            }
                            else
                            {
                                message = "Internal error";
                                status = OperationStatusInfo.ErrorFrameworkInternal;
                            }
                            Exception error = new AddressBookControllerException(message, status);
                            if (res.error_information != null && res.error_information.Length != 0)
                            {
                                // Capacity estimate: entries minus reported errors count as added,
                                // and each error whose id is not in this batch adds one more.
                                // Example: 10 entries and 3 errors, 2 of them matching batch ids,
                                // give 10 - 3 + 1 = 8.
                                currentGroupCount += entries.Count - res.error_information.Length;
                                foreach (var errorInfo in res.error_information)
                                {
                                    if (resultsById.TryGetValue(errorInfo.name_information.id, out OperationResultDescription failedRes))
                                    {
                                        string itemMessage;
                                        OperationStatusInfo itemStatus;
                                        // Per-item codes: OVER_MAX_NUMBER means max groups
                                        // reached, ALREADY_EXIST means number in use, DEVICE_BUSY
                                        // means busy, INVALID_PARAMETER means unexpected response,
                                        // and anything else is an internal error.
                                        if (errorInfo.result == AbResultCode.OVER_MAX_NUMBER)
                                        {
                                            itemMessage = string.Format("The maximum number of {0} groups has been reached.", this._model.MaxGroups);
                                            itemStatus = OperationStatusInfo.OptionsStatus_abMaxGroupReach;
                                        }
                                        else if (errorInfo.result == AbResultCode.ALREADY_EXIST)
                                        {
                                            itemMessage = string.Format("Cannot add group. Number {0} already in use.", errorInfo.name_information.id);
                                            itemStatus = OperationStatusInfo.OptionsStatus_abGroupNumberUsed;
                                        }
                                        else if (errorInfo.result == AbResultCode.DEVICE_BUSY)
                                        {
                                            itemMessage = "System is busy";
                                            itemStatus = OperationStatusInfo.OptionsStatus_abSystemBusy;
                                        }
                                        else if (errorInfo.result == AbResultCode.INVALID_PARAMETER)
                                        {
                                            itemMessage = "Error adding group. Unexpected response from the device.";
                                            itemStatus = OperationStatusInfo.ErrorUnexpectedResponse;
                                        }
                                        else
                                        {
                                            itemMessage = "Internal error";
                                            itemStatus = OperationStatusInfo.ErrorFrameworkInternal;
                                        }
                                        failedRes.SetException(new AddressBookControllerException(itemMessage, itemStatus));
                                    }
                                    else
                                    {
                                        currentGroupCount++;
                                    }
                                }
                            }
                            else
                            {
                                throw error;
                            }
                        }
                        else
                        {
                            // Full success counts every sent entry toward the capacity limit.
                            currentGroupCount += entries.Count;
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError("DeviceAddressBookBRAVALIAController.SubmitCasheAddGroups(): Exception caught:", ex);
                        Exception converted = ConvertException(ex);
                        // Every item in the batch, including those already marked OK, gets the
                        // same converted error; the loop then moves to the next batch.
                        foreach (var itemRes in groupOpResult.Results)
                        {
                            itemRes.SetException(converted);
                        }
                    }
                    // One report per batch. The rejection path above reports separately and
                    // continues without reaching this line.
                    OnOperationResultEvent(groupOpResult);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.SubmitCasheAddGroups(): Exception caught:", ex);
                throw ConvertException(ex);
            }
            finally
            {
                this.Logout();
            }
        }

        /// <summary>
        /// Same batching as SubmitCasheAddGroups, for contacts. It first re-reads all contacts from
        /// the device, so currentPersonCount and _contacts start from the device state. Submit
        /// calls it before the group add, so contacts take shared free numbers first.
        /// </summary>
        protected void SubmitCasheAddPersons()
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheAddPersons(): casheAddPersons.Count = {0}, maxAddContactsAtATime = {1}", this._casheAddPersons.Count, this.maxAddContactsAtATime);
            try
            {
                // The re-read opens and closes its own session and replaces _contacts. New
                // contacts from this run are kept apart in _addedContactEntries.
                ReadAllPersonalRecordsFromDevice(null);
                int currentPersonCount = this._contacts.Length;
                while (this._casheAddPersons.Count > 0)
                {
                    if (this._cancel)
                    {
                        _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheAddPersons(): Cancelled");
                        break;
                    }
                    GroupOperationResultDescription groupOpResult = new GroupOperationResultDescription(OperationType.AddContact);
                    Dictionary<int, OperationResultDescription> resultsById = new Dictionary<int, OperationResultDescription>(this.maxAddContactsAtATime);
                    try
                    {
                        // Same stop rule as for groups, against MaxPersons; the remaining queue is
                        // rejected and cleared.
                        if (this._model.MaxPersons == currentPersonCount)
                        {
                            _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheAddPersons(): model.MaxGroups = currentGroupCount");
                            foreach (var rejectedPerson in this._casheAddPersons)
                            {
                                OperationResultDescription rejectedRes = new OperationResultDescription(rejectedPerson.SubmittedId, rejectedPerson.DisplayName, OperationResult.Error);
                                rejectedRes.SetException(new AddressBookControllerException($"The maximum number of {this._model.MaxPersons} contacts has been reached.", OperationStatusInfo.OptionsStatus_abMaxContactReach));
                                groupOpResult.Results.Add(rejectedRes);
                            }
                            OnOperationResultEvent(groupOpResult);
                            this._casheAddPersons.Clear();
                            continue;
                        }

                        // Remaining capacity against MaxPersons, capped by the batch limit.
                        int count = Math.Min(this._model.MaxPersons - currentPersonCount, this.maxAddContactsAtATime);
                        List<PersonalAddressValue> personsToAdd = new List<PersonalAddressValue>(count);
                        MoveFromListToListItemsWithLock(this._casheAddPersons, personsToAdd, count);
                        List<PERSONAL_ADDRESS_ENTRY> entries = new List<PERSONAL_ADDRESS_ENTRY>();
                        foreach (var person in personsToAdd)
                        {
                            if (person.Id < 0)
                            {
                                // Shares the pool and cursor with SubmitCasheAddGroups, so
                                // groups continue from where the contact numbers stopped.
                                person.Id = this._unusedIndexes[this._unusedIndexPosition++];
                            }
                            // Full conversion (isTOC false), so FTP, SMB, fax and i-fax details
                            // are sent. There is no per-item catch here, so a conversion error
                            // fails the batch through the catch below.
                            PERSONAL_ADDRESS_ENTRY entry = GetPERSONAL_ADDRESS_ENTRYByPersonalAddressValue(person, false);
                            if (entry.name_information.id < 0)
                            {
                                entry.name_information.id = 0;
                            }
                            entries.Add(entry);
                            OperationResultDescription itemRes = new OperationResultDescription(person.SubmittedId, person.DisplayName, OperationResult.OK, "");
                            groupOpResult.Results.Add(itemRes);
                            resultsById.Add(person.Id, itemRes);
                        }

                        // Added before the device call; group conversion later finds these
                        // contacts through GetPersonalAddressEntryFromLocal.
                        lock (this._addedContactEntries)
                        {
                            this._addedContactEntries.AddRange(entries);
                        }

                        this._addressBookService.UserToken = this.Relogin(ServiceKind.AddressBookService);
                        var res = this._addressBookService.add_personal_address(entries.ToArray());
                        _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheAddPersons(): res.result = {0}", res.result);
                        if (res.result != AbResultCode.OK)
                        {
                            string message;
                            OperationStatusInfo status;
                            if (res.result == AbResultCode.DEVICE_BUSY)
                            {
                                message = "System is busy";
                                status = OperationStatusInfo.OptionsStatus_abSystemBusy;
                            }
                            else
                            {
                                message = "Internal error";
                                status = OperationStatusInfo.ErrorFrameworkInternal;
                            }
                            Exception error = new AddressBookControllerException(message, status);
                            if (res.error_information != null && res.error_information.Length != 0)
                            {
                                // Same capacity estimate as for groups.
                                currentPersonCount += entries.Count - res.error_information.Length;
                                foreach (var errorInfo in res.error_information)
                                {
                                    if (resultsById.TryGetValue(errorInfo.name_information.id, out OperationResultDescription failedRes))
                                    {
                                        string itemMessage;
                                        OperationStatusInfo itemStatus;
                                        // Same mapping as for groups, except that
                                        // INVALID_PARAMETER falls into the internal error case.
                                        if (errorInfo.result == AbResultCode.OVER_MAX_NUMBER)
                                        {
                                            itemMessage = string.Format("The maximum number of {0} contacts has been reached.", this._model.MaxPersons);
                                            itemStatus = OperationStatusInfo.OptionsStatus_abMaxContactReach;
                                        }
                                        else if (errorInfo.result == AbResultCode.ALREADY_EXIST)
                                        {
                                            itemMessage = string.Format("Error adding contact. Number {0} already in use.", errorInfo.name_information.id);
                                            itemStatus = OperationStatusInfo.OptionsStatus_abContactNumberUsed;
                                        }
                                        else if (errorInfo.result == AbResultCode.DEVICE_BUSY)
                                        {
                                            itemMessage = "System is busy";
                                            itemStatus = OperationStatusInfo.OptionsStatus_abSystemBusy;
                                        }
                                        else
                                        {
                                            itemMessage = "Internal error";
                                            itemStatus = OperationStatusInfo.ErrorFrameworkInternal;
                                        }
                                        failedRes.SetException(new AddressBookControllerException(itemMessage, itemStatus));
                                    }
                                    else
                                    {
                                        currentPersonCount++;
                                    }
                                }
                            }
                            else
                            {
                                throw error;
                            }
                        }
                        else
                        {
                            currentPersonCount += entries.Count;
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError("DeviceAddressBookBRAVALIAController.SubmitCasheAddPersons(): Exception caught:", ex);
                        Exception converted = ConvertException(ex);
                        foreach (var itemRes in groupOpResult.Results)
                        {
                            itemRes.SetException(converted);
                        }
                    }
                    OnOperationResultEvent(groupOpResult);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.SubmitCasheAddPersons(): Exception caught:", ex);
                throw ConvertException(ex);
            }
            finally
            {
                this.Logout();
            }
        }

        /// <summary>
        /// Sends queued group edits in batches of maxEditGroupsAtATime through
        /// update_group_address. Numbers are used as given; edits apply no capacity check or
        /// numbering. Items named in error_information all get the same batch-level exception
        /// instead of a per-code message; without error information the whole batch fails.
        /// </summary>
        protected void SubmitCasheEditGroups()
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheEditGroups(): casheEditGroups.Count = {0}, maxEditGroupsAtATime = {1}", this._casheEditGroups.Count, this.maxEditGroupsAtATime);
            try
            {
                while (this._casheEditGroups.Count > 0)
                {
                    if (this._cancel)
                    {
                        _logger.LogDebug("DeviceAddressBookBRAVALIAController.SubmitCasheEditGroups(): Cancelled");
                        break;
                    }
                    GroupOperationResultDescription groupOpResult = new GroupOperationResultDescription(OperationType.EditGroup);
                    Dictionary<int, OperationResultDescription> resultsById = new Dictionary<int, OperationResultDescription>(this.maxAddGroupsAtATime);
                    try
                    {
                        List<GroupAddressValue> groupsToEdit = new List<GroupAddressValue>(this.maxEditGroupsAtATime);
                        MoveFromListToListItemsWithLock(this._casheEditGroups, groupsToEdit, this.maxEditGroupsAtATime);
                        List<GROUP_ADDRESS_ENTRY> entries = new List<GROUP_ADDRESS_ENTRY>();
                        foreach (var group in groupsToEdit)
                        {
                            // Conversion throws when a member contact is unknown locally. That
                            // exception reaches the batch catch before any device call, and only
                            // items already listed get the error.
                            GROUP_ADDRESS_ENTRY entry = GetGROUP_ADDRESS_ENTRYByGroupAddressValue(group);
                            entries.Add(entry);
                            OperationResultDescription itemRes = new OperationResultDescription(group.Id, group.DisplayName, OperationResult.OK, "");
                            groupOpResult.Results.Add(itemRes);
                            resultsById.Add(group.Id, itemRes);
                        }

                        this._addressBookService.UserToken = this.Relogin(ServiceKind.AddressBookService);
                        var res = this._addressBookService.update_group_address(entries.ToArray());
                        _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheEditGroups(): res.result = {0}", res.result);
                        if (res.result != AbResultCode.OK)
                        {
                            string message;
                            OperationStatusInfo status;
                            if (res.result == AbResultCode.DEVICE_BUSY)
                            {
                                message = "System is busy";
                                status = OperationStatusInfo.OptionsStatus_abSystemBusy;
                            }
                            else
                            {
                                message = "Internal error";
                                status = OperationStatusInfo.ErrorFrameworkInternal;
                            }
                            Exception error = new AddressBookControllerException(message, status);
                            // Error ids not present in this batch are ignored; unlisted items stay
                            // OK.
                            if (res.error_information != null && res.error_information.Length != 0)
                            {
                                foreach (var errorInfo in res.error_information)
                                {
                                    if (resultsById.TryGetValue(errorInfo.name_information.id, out OperationResultDescription failedRes))
                                    {
                                        failedRes.SetException(error);
                                    }
                                }
                            }
                            else
                            {
                                throw error;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError("DeviceAddressBookBRAVALIAController.SubmitCasheEditGroups(): Exception caught:", ex);
                        Exception converted = ConvertException(ex);
                        foreach (var itemRes in groupOpResult.Results)
                        {
                            itemRes.SetException(converted);
                        }
                    }
                    OnOperationResultEvent(groupOpResult);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.SubmitCasheEditGroups(): Exception caught:", ex);
                throw ConvertException(ex);
            }
            finally
            {
                this.Logout();
            }
        }

        /// <summary>
        /// Contact counterpart of SubmitCasheEditGroups, using update_personal_address and full
        /// conversion.
        /// </summary>
        protected void SubmitCasheEditPersons()
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheEditPersons(): casheEditPersons.Count = {0}, maxEditContactsAtATime = {1}", this._casheEditPersons.Count, this.maxEditContactsAtATime);
            try
            {
                while (this._casheEditPersons.Count > 0)
                {
                    if (this._cancel)
                    {
                        _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheEditPersons(): Cancelled");
                        break;
                    }
                    GroupOperationResultDescription groupOpResult = new GroupOperationResultDescription(OperationType.EditContact);
                    Dictionary<int, OperationResultDescription> resultsById = new Dictionary<int, OperationResultDescription>(this.maxAddGroupsAtATime);
                    try
                    {
                        List<PersonalAddressValue> personsToEdit = new List<PersonalAddressValue>(this.maxEditContactsAtATime);
                        MoveFromListToListItemsWithLock(this._casheEditPersons, personsToEdit, this.maxEditContactsAtATime);
                        List<PERSONAL_ADDRESS_ENTRY> entries = new List<PERSONAL_ADDRESS_ENTRY>();
                        foreach (var person in personsToEdit)
                        {
                            PERSONAL_ADDRESS_ENTRY entry = GetPERSONAL_ADDRESS_ENTRYByPersonalAddressValue(person, false);
                            entries.Add(entry);
                            OperationResultDescription itemRes = new OperationResultDescription(person.Id, person.DisplayName, OperationResult.OK, "");
                            groupOpResult.Results.Add(itemRes);
                            resultsById.Add(person.Id, itemRes);
                        }

                        this._addressBookService.UserToken = this.Relogin(ServiceKind.AddressBookService);
                        var res = this._addressBookService.update_personal_address(entries.ToArray());
                        _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheEditPersons(): res.result = {0}", res.result);
                        if (res.result != AbResultCode.OK)
                        {
                            string message;
                            OperationStatusInfo status;
                            if (res.result == AbResultCode.DEVICE_BUSY)
                            {
                                message = "System is busy";
                                status = OperationStatusInfo.OptionsStatus_abSystemBusy;
                            }
                            else
                            {
                                message = "Internal error";
                                status = OperationStatusInfo.ErrorFrameworkInternal;
                            }
                            Exception error = new AddressBookControllerException(message, status);
                            if (res.error_information != null && res.error_information.Length != 0)
                            {
                                foreach (var errorInfo in res.error_information)
                                {
                                    if (resultsById.TryGetValue(errorInfo.name_information.id, out OperationResultDescription failedRes))
                                    {
                                        failedRes.SetException(error);
                                    }
                                }
                            }
                            else
                            {
                                throw error;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError("DeviceAddressBookBRAVALIAController.SubmitCasheEditPersons(): Exception caught:", ex);
                        Exception converted = ConvertException(ex);
                        foreach (var itemRes in groupOpResult.Results)
                        {
                            itemRes.SetException(converted);
                        }
                    }
                    OnOperationResultEvent(groupOpResult);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.SubmitCasheEditPersons(): Exception caught:", ex);
                throw ConvertException(ex);
            }
            finally
            {
                this.Logout();
            }
        }

        /// <summary>
        /// Sends queued group numbers to delete_group_address in batches. Errors are matched back
        /// by number the same way as edits.
        /// </summary>
        protected void SubmitCasheRemoveGroups()
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheRemoveGroups(): casheRemoveGroups.Count = {0}, maxRemoveGroupsAtATime = {1}", this._casheRemoveGroups.Count, this.maxRemoveGroupsAtATime);
            try
            {
                while (this._casheRemoveGroups.Count > 0)
                {
                    if (this._cancel)
                    {
                        _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheRemoveGroups(): Cancelled");
                        break;
                    }
                    GroupOperationResultDescription groupOpResult = new GroupOperationResultDescription(OperationType.DeleteGroup);
                    Dictionary<int, OperationResultDescription> resultsById = new Dictionary<int, OperationResultDescription>(this.maxAddGroupsAtATime);
                    try
                    {
                        List<int> idsToRemove = new List<int>(this.maxRemoveGroupsAtATime);
                        MoveFromListToListItemsWithLock(this._casheRemoveGroups, idsToRemove, this.maxRemoveGroupsAtATime);
                        foreach (int id in idsToRemove)
                        {
                            // Duplicate numbers in one batch make Dictionary.Add throw, which
                            // fails that batch through the catch.
                            OperationResultDescription itemRes = new OperationResultDescription(id, OperationResult.OK, "");
                            groupOpResult.Results.Add(itemRes);
                            resultsById.Add(id, itemRes);
                        }

                        this._addressBookService.UserToken = this.Relogin(ServiceKind.AddressBookService);
                        var res = this._addressBookService.delete_group_address(idsToRemove.ToArray());
                        _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheRemoveGroups(): res.result = {0}", res.result);
                        if (res.result != AbResultCode.OK)
                        {
                            string message;
                            OperationStatusInfo status;
                            if (res.result == AbResultCode.DEVICE_BUSY)
                            {
                                message = "System is busy";
                                status = OperationStatusInfo.OptionsStatus_abSystemBusy;
                            }
                            else
                            {
                                message = "Internal error";
                                status = OperationStatusInfo.ErrorFrameworkInternal;
                            }
                            Exception error = new AddressBookControllerException(message, status);
                            if (res.error_information != null && res.error_information.Length != 0)
                            {
                                foreach (var errorInfo in res.error_information)
                                {
                                    if (resultsById.TryGetValue(errorInfo.name_information.id, out OperationResultDescription failedRes))
                                    {
                                        failedRes.SetException(error);
                                    }
                                }
                            }
                            else
                            {
                                throw error;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError("DeviceAddressBookBRAVALIAController.SubmitCasheRemoveGroups(): Exception caught:", ex);
                        Exception converted = ConvertException(ex);
                        foreach (var itemRes in groupOpResult.Results)
                        {
                            itemRes.SetException(converted);
                        }
                    }
                    OnOperationResultEvent(groupOpResult);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.SubmitCasheRemoveGroups(): Exception caught:", ex);
                throw ConvertException(ex);
            }
            finally
            {
                this.Logout();
            }
        }

        /// <summary>
        /// Contact counterpart of SubmitCasheRemoveGroups, using delete_personal_address.
        /// </summary>
        protected void SubmitCasheRemovePersons()
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheRemovePersons(): casheRemovePersons.Count = {0}, maxRemoveContactsAtATime = {1}", this._casheRemovePersons.Count, this.maxRemoveContactsAtATime);
            try
            {
                while (this._casheRemovePersons.Count > 0)
                {
                    if (this._cancel)
                    {
                        _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheRemovePersons(): Cancelled");
                        break;
                    }
                    GroupOperationResultDescription groupOpResult = new GroupOperationResultDescription(OperationType.DeleteContact);
                    Dictionary<int, OperationResultDescription> resultsById = new Dictionary<int, OperationResultDescription>(this.maxAddGroupsAtATime);
                    try
                    {
                        List<int> idsToRemove = new List<int>(this.maxRemoveContactsAtATime);
                        MoveFromListToListItemsWithLock(this._casheRemovePersons, idsToRemove, this.maxRemoveContactsAtATime);
                        foreach (int id in idsToRemove)
                        {
                            OperationResultDescription itemRes = new OperationResultDescription(id, OperationResult.OK, string.Empty);
                            groupOpResult.Results.Add(itemRes);
                            resultsById.Add(id, itemRes);
                        }

                        this._addressBookService.UserToken = this.Relogin(ServiceKind.AddressBookService);
                        var res = this._addressBookService.delete_personal_address(idsToRemove.ToArray());
                        _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCasheRemovePersons(): res.result = {0}", res.result);
                        if (res.result != AbResultCode.OK)
                        {
                            string message;
                            OperationStatusInfo status;
                            if (res.result == AbResultCode.DEVICE_BUSY)
                            {
                                message = "System is busy";
                                status = OperationStatusInfo.OptionsStatus_abSystemBusy;
                            }
                            else
                            {
                                message = "Internal error";
                                status = OperationStatusInfo.ErrorFrameworkInternal;
                            }
                            Exception error = new AddressBookControllerException(message, status);
                            if (res.error_information != null && res.error_information.Length != 0)
                            {
                                foreach (var errorInfo in res.error_information)
                                {
                                    if (resultsById.TryGetValue(errorInfo.name_information.id, out OperationResultDescription failedRes))
                                    {
                                        failedRes.SetException(error);
                                    }
                                }
                            }
                            else
                            {
                                throw error;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError("DeviceAddressBookBRAVALIAController.SubmitCasheRemovePersons(): Exception caught:", ex);
                        Exception converted = ConvertException(ex);
                        foreach (var itemRes in groupOpResult.Results)
                        {
                            itemRes.SetException(converted);
                        }
                    }
                    OnOperationResultEvent(groupOpResult);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.SubmitCasheRemovePersons(): Exception caught:", ex);
                throw ConvertException(ex);
            }
            finally
            {
                this.Logout();
            }
        }

        /// <summary>
        /// Empties every pending queue, both added-entry lists and the loaded arrays. One-touch key
        /// state is left alone; CleanAllOneTouchCaches handles it.
        /// </summary>
        protected void CleanAllChaches()
        {
            this._addedGroupEntries.Clear();
            this._addedContactEntries.Clear();
            this._casheAddGroups.Clear();
            this._casheAddPersons.Clear();
            this._casheEditGroups.Clear();
            this._casheEditPersons.Clear();
            this._casheRemoveGroups.Clear();
            this._casheRemovePersons.Clear();
            this._contacts = new PERSONAL_ADDRESS_ENTRY[0];
            this._groups = new GROUP_ADDRESS_ENTRY[0];
        }

        /// <summary>
        /// Records whether any item failed, stores the batch as sub-operations in Results, then
        /// raises OperationResultEvent when a handler exists and _dataChanged is true. A null batch
        /// skips the recording but is still passed to handlers.
        /// </summary>
        private void OnOperationResultEvent(GroupOperationResultDescription groupOpResult)
        {
            if (groupOpResult != null)
            {
                foreach (var itemRes in groupOpResult.Results)
                {
                    if (itemRes.Result != OperationResult.OK)
                    {
                        // Only the first message is kept while _wasError is set, so a clear
                        // summary reports the earliest failure.
                        if (!this._wasError)
                        {
                            this._lastErrMessage = itemRes.Message;
                        }
                        this._wasError = true;
                    }
                }
                this._results.AddRange(OperationHelper.GetSubOperations(groupOpResult));
            }
            if (OperationResultEvent != null && this._dataChanged)
            {
                OperationResultEvent.Invoke(this, groupOpResult);
            }
        }

        /// <summary>
        /// Drops all local state and reloads contacts and groups without callbacks; pending
        /// unsubmitted changes are lost.
        /// </summary>
        public void ReInitialize()
        {
            CleanAllChaches();
            ReadAllPersonalRecordsFromDevice(null);
            ReadAllGroupRecordsFromDevice(null);
        }

        /// <summary>
        /// Queues a group for Submit. An Id above MaxGroups plus MaxPersons is rejected at once
        /// with an error event and not queued: with 100 groups and 500 contacts, Id 601 is rejected
        /// and 600 is queued. Negative ids are queued and numbered during Submit; the Id is
        /// returned as given.
        /// </summary>
        public int AddGroupRecord(GroupAddressValue group)
        {
            if (group.Id > this._model.MaxGroups + this._model.MaxPersons)
            {
                _logger.LogTrace("DeviceAddressBookBRAVALIAController.AddGroupRecord(): Group number is '{0}', but maximum is '{1}'", group.Id, this._model.MaxGroups + this._model.MaxPersons);
                GroupOperationResultDescription groupOpResult = new GroupOperationResultDescription(OperationType.AddGroup);
                OperationResultDescription itemRes = new OperationResultDescription(group.SubmittedId, group.DisplayName, OperationResult.Error);
                itemRes.SetException(new AddressBookControllerException($"The maximum number of {this._model.MaxGroups + this._model.MaxPersons} groups has been reached.", OperationStatusInfo.OptionsStatus_abMaxGroupReach));
                groupOpResult.Results.Add(itemRes);
                OnOperationResultEvent(groupOpResult);
                return group.Id;
            }
            lock (this._casheAddGroups)
            {
                this._casheAddGroups.Add(group);
            }
            return group.Id;
        }

        /// <summary>
        /// Same rule as AddGroupRecord. The bound is the shared MaxGroups plus MaxPersons range,
        /// while the message quotes MaxPersons.
        /// </summary>
        public int AddPersonalRecord(PersonalAddressValue person)
        {
            if (person.Id > this._model.MaxGroups + this._model.MaxPersons)
            {
                _logger.LogTrace("DeviceAddressBookBRAVALIAController.AddPersonalRecord(): Personal number is '{0}', but maximum is '{1}'", person.Id, this._model.MaxGroups + this._model.MaxPersons);
                GroupOperationResultDescription groupOpResult = new GroupOperationResultDescription(OperationType.AddContact);
                OperationResultDescription itemRes = new OperationResultDescription(person.SubmittedId, person.DisplayName, OperationResult.Error);
                itemRes.SetException(new AddressBookControllerException($"The maximum number of {this._model.MaxPersons} contacts has been reached.", OperationStatusInfo.OptionsStatus_abMaxContactReach));
                groupOpResult.Results.Add(itemRes);
                OnOperationResultEvent(groupOpResult);
                return person.Id;
            }
            lock (this._casheAddPersons)
            {
                this._casheAddPersons.Add(person);
            }
            return person.Id;
        }

        /// <summary>
        /// Empties the device address book by queueing a removal for every loaded contact and
        /// group, then running Submit. Clearing _dataChanged mutes the per-batch events, but errors
        /// are still collected, and the first message becomes a single Clear result raised at the
        /// end. Returns true in every case; the outcome is only in the event. Only records in
        /// _contacts and _groups are removed, so a load must come first.
        /// </summary>
        public bool ClearAddressBook()
        {
            OperationResultDescription opResult = new OperationResultDescription(0, OperationResult.OK, "");
            this._lastErrMessage = null;
            this._wasError = false;
            // Mutes OperationResultEvent for the batch reports of Submit; the finally block
            // restores it even on failure.
            this._dataChanged = false;
            try
            {
                foreach (var pae in this._contacts)
                {
                    RemovePersonalRecord(pae.name_information.id);
                }
                foreach (var gae in this._groups)
                {
                    RemoveGroupRecord(gae.name_information.id);
                }
                // Submit also sends anything queued before this call, and runs the one-touch
                // submit.
                Submit();
                // Local state is dropped after Submit, so the arrays stay empty until the next
                // load.
                CleanAllChaches();
                CleanAllOneTouchCaches();
                if (this._wasError)
                {
                    opResult.Message = this._lastErrMessage;
                    opResult.Result = OperationResult.Error;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.ClearAddressBook(): Exception caught:", ex);
                opResult.SetException(ConvertException(ex));
            }
            finally
            {
                this._dataChanged = true;
            }
            // Raised after _dataChanged is true again, so handlers receive this single Clear
            // summary.
            OnOperationResultEvent(new GroupOperationResultDescription(OperationType.Clear, opResult));
            return true;
        }

        /// <summary>
        /// Queues an edit; nothing reaches the device until Submit. Two edits of the same number in
        /// one batch fail that batch.
        /// </summary>
        public void EditGroupRecord(GroupAddressValue group)
        {
            lock (this._casheEditGroups)
            {
                this._casheEditGroups.Add(group);
            }
        }

        public void EditPersonalRecord(PersonalAddressValue person)
        {
            lock (this._casheEditPersons)
            {
                this._casheEditPersons.Add(person);
            }
        }

        /// <summary>
        /// Looks up a group by number. Entries known locally (loaded or added) come first, then
        /// queued values; null when none match. A queued value is returned as the queued object
        /// itself.
        /// </summary>
        public GroupAddressValue GetGroupRecord(int id)
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetGroupRecord(): id = {0}", id);
            try
            {
                GroupAddressValue result = null;
                GROUP_ADDRESS_ENTRY gae = GetGroupAddressEntryFromLocal(id);
                if (gae == null)
                {
                    foreach (var group in this._casheAddGroups)
                    {
                        if (group.Id == id)
                        {
                            result = group;
                            break;
                        }
                    }
                }
                else
                {
                    result = GetGroupAddressValueByGROUP_ADDRESS_ENTRY(gae, false);
                }
                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.GetGroupRecord(): Exception caught", ex);
                throw ConvertException(ex);
            }
        }

        /// <summary>
        /// Scans the loaded groups, then the added entries. The second loop runs whatever the first
        /// found, so a match in _addedGroupEntries replaces one from _groups.
        /// </summary>
        private GROUP_ADDRESS_ENTRY GetGroupAddressEntryFromLocal(int id)
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetGroupAddressEntryFromLocal(): id = {0}", id);
            GROUP_ADDRESS_ENTRY result = null;
            foreach (var gae in this._groups)
            {
                if (gae.name_information.id == id)
                {
                    result = gae;
                    break;
                }
            }
            foreach (var gae in this._addedGroupEntries)
            {
                if (gae.name_information.id == id)
                {
                    result = gae;
                    break;
                }
            }
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetGroupAddressEntryFromLocal(): Finished. Was found = {0}", result != null);
            return result;
        }

        /// <summary>
        /// Local count including pending changes: 40 loaded + 3 queued adds - 2 queued removals =
        /// 41. Queued edits do not change it.
        /// </summary>
        public int GetGroupRecordsCount()
        {
            int res = this._groups.Length + this._casheAddGroups.Count - this._casheRemoveGroups.Count;
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetGroupTOCRecord(): groups.Length = {0}, casheAddGroups.Count = {1}, casheRemoveGroups.Count = {2}, GetGroupRecordsCount() = {3}", this._groups.Length, this._casheAddGroups.Count, this._casheRemoveGroups.Count, res);
            return res;
        }

        /// <summary>
        /// Asks the operator for the device's own count, independent of local state.
        /// </summary>
        public int GetGroupRecordsCountFromDevice()
        {
            return this._addrBookOp.GetGroupRecordsCount();
        }

        /// <summary>
        /// The index is 1-based into the loaded groups, and only summary fields are converted. An
        /// out-of-range index throws IndexOutOfRangeException, which ConvertException turns into
        /// ErrorFrameworkUnknown.
        /// </summary>
        public GroupAddressValue GetGroupTOCRecord(int index)
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetGroupTOCRecord(): index = {0}", index);
            try
            {
                var gae = this._groups[index - 1];
                return GetGroupAddressValueByGROUP_ADDRESS_ENTRY(gae, true);
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.GetGroupTOCRecord(): Exception caught:", ex);
                throw ConvertException(ex);
            }
        }

        /// <summary>
        /// Returns the "address" entry of the SNMP parameters, or an empty string when it is
        /// missing.
        /// </summary>
        public string GetIPAddress()
        {
            string address = string.Empty;
            if (this._parameters.ContainsKey("address"))
            {
                address = this._parameters["address"].ToString();
            }
            return address;
        }

        public AddressBookModel GetModel()
        {
            return this._model;
        }

        /// <summary>
        /// Same lookup order as GetGroupRecord, for contacts.
        /// </summary>
        public PersonalAddressValue GetPersonalRecord(int id)
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetPersonalRecord(): id = {0}", id);
            try
            {
                PersonalAddressValue result = null;
                PERSONAL_ADDRESS_ENTRY pae = GetPersonalAddressEntryFromLocal(id);
                if (pae == null)
                {
                    foreach (var person in this._casheAddPersons)
                    {
                        if (person.Id == id)
                        {
                            result = person;
                            break;
                        }
                    }
                }
                else
                {
                    result = GetPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(pae, false);
                }
                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.GetPersonalRecord(): Exception caught:", ex);
                throw ConvertException(ex);
            }
        }

        /// <summary>
        /// Looks through _contacts, then _addedContactEntries. break leaves only the inner loop, so
        /// a match in the added list replaces one from the loaded array.
        /// </summary>
        private PERSONAL_ADDRESS_ENTRY GetPersonalAddressEntryFromLocal(int id)
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetPersonalAddressEntryFromLocal(): id = {0}", id);
            PERSONAL_ADDRESS_ENTRY result = null;
            foreach (IEnumerable<PERSONAL_ADDRESS_ENTRY> entries in new IEnumerable<PERSONAL_ADDRESS_ENTRY>[] { this._contacts, this._addedContactEntries })
            {
                foreach (var pae in entries)
                {
                    if (pae.name_information.id == id)
                    {
                        result = pae;
                        break;
                    }
                }
            }
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetGroupAddressEntryFromLocal(): Finished. Was found = {0}", result != null);
            return result;
        }

        public int GetPersonalRecordsCount()
        {
            int res = this._contacts.Length + this._casheAddPersons.Count - this._casheRemovePersons.Count;
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetPersonalRecordsCount(): contacts.Length = {0}, casheAddPersons.Count = {1}, casheRemovePersons.Count = {2}, GetPersonalRecordsCount() = {3}", this._contacts.Length, this._casheAddPersons.Count, this._casheRemovePersons.Count, res);
            return res;
        }

        /// <summary>
        /// Device-side count through the operator, with minTimeOut as timeout.
        /// </summary>
        public int GetPersonalRecordsCountFromDevice()
        {
            return this._addrBookOp.GetPersonRecordsCount(minTimeOut);
        }

        /// <summary>
        /// 1-based index into the loaded contacts, summary fields only. A bad index is converted as
        /// in GetGroupTOCRecord.
        /// </summary>
        public PersonalAddressValue GetPersonalTOCRecord(int index)
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetPersonalTOCRecord(): index = {0}", index);
            try
            {
                var pae = this._contacts[index - 1];
                return GetPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(pae, true);
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.GetPersonalTOCRecord(): Exception caught:", ex);
                throw ConvertException(ex);
            }
        }

        /// <summary>
        /// Capability getters return flags cached by InitialLoad and make no device call.
        /// </summary>
        public bool IsFaxSupported()
        {
            return this.isFaxSupported;
        }

        public bool IsIFaxSupported()
        {
            return this.isIFaxSupported;
        }

        public bool IsFaxInstalled()
        {
            return this.isFaxInstalled;
        }

        public bool IsKeisyouSupported()
        {
            return this.isKeisyouSupported;
        }

        public bool IsFaxEncriptionVisible()
        {
            return this.isFaxEncriptionVisible;
        }

        /// <summary>
        /// Checks a number against every place it may be taken: loaded contacts and groups, added
        /// entries and queued adds. Contacts and groups share one number space, so a contact number
        /// also blocks a group with that number. Queued removals do not free a number here.
        /// </summary>
        public bool IsRecordNumberUsed(int number)
        {
            foreach (var pae in this._contacts)
            {
                if (pae.name_information.id == number)
                {
                    return true;
                }
            }
            foreach (var gae in this._groups)
            {
                if (gae.name_information.id == number)
                {
                    return true;
                }
            }
            lock (this._addedContactEntries)
            {
                foreach (var pae in this._addedContactEntries)
                {
                    if (pae.name_information.id == number)
                    {
                        return true;
                    }
                }
            }
            lock (this._addedGroupEntries)
            {
                foreach (var gae in this._addedGroupEntries)
                {
                    if (gae.name_information.id == number)
                    {
                        return true;
                    }
                }
            }
            lock (this._casheAddPersons)
            {
                foreach (var person in this._casheAddPersons)
                {
                    if (person.Id == number)
                    {
                        return true;
                    }
                }
            }
            lock (this._casheAddGroups)
            {
                foreach (var group in this._casheAddGroups)
                {
                    if (group.Id == number)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Ends the current session. UnlockSecurity does nothing, because each operation logs in
        /// again through Relogin.
        /// </summary>
        public void LockSecurity()
        {
            Logout();
        }

        /// <summary>
        /// Queues a removal by number. Duplicates are kept and fail their batch when sent.
        /// </summary>
        public void RemoveGroupRecord(int id)
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.RemoveGroupRecord(): id = {0}", id);
            lock (this._casheRemoveGroups)
            {
                this._casheRemoveGroups.Add(id);
            }
        }

        public void RemovePersonalRecord(int id)
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.RemovePersonalRecord(): id = {0}", id);
            lock (this._casheRemovePersons)
            {
                this._casheRemovePersons.Add(id);
            }
        }

        public void UnlockSecurity()
        {
        }

        /// <summary>
        /// Returns the list instance itself, so a caller's changes affect later calls.
        /// </summary>
        public List<int> GetAvailableEncryptionKeys()
        {
            return this._availableEncryptionKeys;
        }

        /// <summary>
        /// Sends every pending change. Contacts are added before groups, so new members are in
        /// _addedContactEntries when group registrations are resolved; edits and removals follow
        /// the adds. Free numbers are computed from the loaded arrays before SubmitCasheAddPersons
        /// re-reads the contacts. One-touch keys go last and reset the cancel flag themselves. A
        /// failure outside a batch loop propagates and skips the remaining steps.
        /// </summary>
        public void Submit()
        {
            this._cancel = false;
            this._unusedIndexes = GetUnusedIndexes(true, true);
            this._unusedIndexPosition = 0;
            SubmitCasheAddPersons();
            SubmitCasheAddGroups();
            SubmitCasheEditGroups();
            SubmitCasheEditPersons();
            SubmitCasheRemoveGroups();
            SubmitCasheRemovePersons();
            SubmitOneTouchKeys();
        }

        /// <summary>
        /// Only sets the flag. Running loops stop at their next check, after the batch in progress
        /// has finished.
        /// </summary>
        public void CancelSubmit()
        {
            this._cancel = true;
        }

        /// <summary>
        /// Returns the numbers from 1 to MaxGroups plus MaxPersons not used by any loaded contact
        /// or group, in ascending order. Example: MaxGroups 2, MaxPersons 3, contacts 1 and 3 and
        /// group 5 give [2, 4]. isGroup is not read, and toAdd false returns an empty list. Queued
        /// and added entries are not excluded.
        /// </summary>
        public List<int> GetUnusedIndexes(bool isGroup, bool toAdd)
        {
            if (toAdd)
            {
                int maxItems = this._model.MaxGroups + this._model.MaxPersons;
                List<int> result = new List<int>(maxItems);
                for (int i = 1; i <= maxItems; i++)
                {
                    result.Add(i);
                }
                foreach (var pae in this._contacts)
                {
                    result.Remove(pae.name_information.id);
                }
                foreach (var gae in this._groups)
                {
                    result.Remove(gae.name_information.id);
                }
                return result;
            }
            return new List<int>();
        }

        /// <summary>
        /// Discards pending changes, then reloads contacts and groups, reporting each page through
        /// callBack. A CancelSubmit during the contact read stops that loop and skips the group
        /// read.
        /// </summary>
        public void LoadDataViaCallBack(OperationResultDelegate callBack)
        {
            this._cancel = false;
            CleanAllChaches();
            if (this._cancel)
            {
                return;
            }
            ReadAllPersonalRecordsFromDevice(callBack);
            if (this._cancel)
            {
                return;
            }
            ReadAllGroupRecordsFromDevice(callBack);
        }

        /// <summary>
        /// Converts a device contact entry to the domain value. Name, e-mail, FTP and SMB host, fax
        /// number and i-fax address are always copied; with isTOC false, paths, logins, ports and
        /// the fax and i-fax details follow. Fax parts are read only when both the capability flag
        /// and the section are present. Strings are never null in the result; the name, e-mail, FTP
        /// and SMB sections must be non-null.
        /// </summary>
        public PersonalAddressValue GetPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(PERSONAL_ADDRESS_ENTRY pae, bool isTOC)
        {
            _logger.LogTrace($"DeviceAddressBookBRAVALIAController.GetPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(): isTOC = {isTOC}");
            LogEntryInfo("DeviceAddressBookBRAVALIAController.GetPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(): (1) pae:", pae);
            PersonalAddressValue pav = new PersonalAddressValue();
            pav.Id = pae.name_information.id;
            pav.DisplayName = ConvertToNotNullString(pae.name_information.name);
            pav.DisplayNameKana = ConvertToNotNullString(pae.name_information.furigana);
            pav.MailAddress = ConvertToNotNullString(pae.email_information.address);
            pav.FtpHostName = ConvertToNotNullString(pae.ftp_information.server_name);
            pav.SmbHostName = ConvertToNotNullString(pae.smb_information.server_name);
            if (this.isFaxSupported && pae.fax_information != null)
            {
                pav.FaxNumber = ConvertToNotNullString(pae.fax_information.fax_number);
            }
            if (this.isIFaxSupported && pae.ifax_information != null)
            {
                pav.InetFAXAddr = ConvertToNotNullString(pae.ifax_information.address);
            }
            if (!isTOC)
            {
                pav.FtpPath = ConvertToNotNullString(pae.ftp_information.file_path);
                pav.FtpLoginName = ConvertToNotNullString(pae.ftp_information.login_name);
                pav.FtpLoginPasswd = ConvertToNotNullString(pae.ftp_information.login_password);
                // Ports are copied only when the device marked them as specified; otherwise the
                // value keeps its default.
                if (pae.ftp_information.port_numberSpecified)
                {
                    pav.FtpPort = pae.ftp_information.port_number;
                }
                pav.SmbPath = ConvertToNotNullString(pae.smb_information.file_path);
                pav.SmbLoginName = ConvertToNotNullString(pae.smb_information.login_name);
                pav.SmbLoginPasswd = ConvertToNotNullString(pae.smb_information.login_password);
                if (pae.smb_information.port_numberSpecified)
                {
                    pav.SmbPort = pae.smb_information.port_number;
                }
                if (this.isFaxSupported && pae.fax_information != null)
                {
                    pav.SendAddrName = ConvertToNotNullString(pae.fax_information.destination);
                    pav.SendCorpName = ConvertToNotNullString(pae.fax_information.company);
                    pav.SendPostName = ConvertToNotNullString(pae.fax_information.department);
                    // Honorific mapping: SAMA becomes 2, DONO becomes 1, and any other value keeps
                    // its numeric enum value. The reverse conversion applies the inverse.
                    var honorific = pae.fax_information.honorific;
                    if (honorific == HONORIFIC_TYPE.SAMA)
                    {
                        pav.SendKeisyou = 2;
                    }
                    else if (honorific == HONORIFIC_TYPE.DONO)
                    {
                        pav.SendKeisyou = 1;
                    }
                    else
                    {
                        pav.SendKeisyou = (int)pae.fax_information.honorific;
                    }
                    pav.FaxSubaddress = ConvertToNotNullString(pae.fax_information.fcode_sub_address);
                    pav.FaxPassword = ConvertToNotNullString(pae.fax_information.fcode_password);
                    pav.FaxCommSpeed = ConvertIntToFaxStartSpeed(pae.fax_information.connection_begining_speed);
                    pav.FaxECM = ConvertON_OFF_TYPEToFaxOnOff(pae.fax_information.ecm);
                    // Encryption counts as on whenever the key id is above 0; key id 0 reads as
                    // Off.
                    pav.FaxEncryptKeyNumber = pae.fax_information.code_key_id;
                    pav.FaxEncryption = pav.FaxEncryptKeyNumber > 0 ? FaxOnOff.On : FaxOnOff.Off;
                    pav.FaxEncryptBoxEnabled = ConvertON_OFF_TYPEToFaxOnOff(pae.fax_information.code_box_setting);
                    // Pads the box number with leading zeros to four characters: 7 gives "0007"
                    // and 123 gives "0123", while 12345 stays five characters.
                    string boxId = pae.fax_information.code_box_number.ToString();
                    while (boxId.Length < 4)
                    {
                        boxId = "0" + boxId;
                    }
                    pav.FaxEncryptBoxID = boxId;
                }
                if (this.isIFaxSupported && pae.ifax_information != null)
                {
                    pav.InetFAXMode = ConvertFAX_MODE_TYPEToIFaxMode(pae.ifax_information.mode);
                    // The resolution list is folded into IFaxResolution flag bits and stored as
                    // int; the paper size is stored as int the same way.
                    pav.InetFAXResolution = (int)ConvertFAX_MODE_TYPEToIFaxResolutionMode(pae.ifax_information.send_resolution);
                    pav.IFaxSendModeType = ConvertSENDINGMODETYPEToIFaxSENDINGMode(pae.ifax_information.sending_mode);
                    pav.InetFAXFileType = ConvertIFAX_IMAGE_FILE_FORMAT_TYPEToIFaxFileFormat(pae.ifax_information.file_format);
                    pav.InetFAXDataSize = (int)ConvertSENDING_SIZE_TYPEToIFaxPaperSize(pae.ifax_information.file_size);
                }
            }
            _logger.LogTrace($"DeviceAddressBookBRAVALIAController.GetPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(): (2) pav: {pav}");
            return pav;
        }

        /// <summary>
        /// Builds a device contact entry from the domain value. Fax and i-fax sections exist only
        /// when the device supports them, and each value-type field sets its Specified flag so it
        /// is serialised. isTOC true fills only the summary fields.
        /// </summary>
        public PERSONAL_ADDRESS_ENTRY GetPERSONAL_ADDRESS_ENTRYByPersonalAddressValue(PersonalAddressValue pav, bool isTOC)
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetPERSONAL_ADDRESS_ENTRYByPersonalAddressValue(): isTOC = {0}", isTOC);
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetPERSONAL_ADDRESS_ENTRYByPersonalAddressValue(): (1) pav: ", pav);
            PERSONAL_ADDRESS_ENTRY pae = new PERSONAL_ADDRESS_ENTRY();
            pae.email_information = new EMAIL_INFORMATION_ENTRY();
            pae.ftp_information = new FTP_INFORMATION_ENTRY();
            pae.name_information = new NAME_INFORMATION_ENTRY();
            pae.smb_information = new SMB_INFORMATION_ENTRY();
            if (this.isFaxSupported)
            {
                pae.fax_information = new FAX_INFORMATION_ENTRY();
            }
            if (this.isIFaxSupported)
            {
                pae.ifax_information = new IFAX_INFORMATION_ENTRY();
            }
            pae.name_information.id = pav.Id;
            pae.name_information.idSpecified = true;
            pae.name_information.name = pav.DisplayName;
            // Empty or missing kana falls back to the display name for furigana, while
            // furiganaKana keeps the raw kana value.
            pae.name_information.furigana = string.IsNullOrEmpty(pav.DisplayNameKana) ? pav.DisplayName : pav.DisplayNameKana;
            pae.name_information.furiganaKana = pav.DisplayNameKana;
            pae.email_information.address = pav.MailAddress;
            pae.ftp_information.server_name = pav.FtpHostName;
            pae.smb_information.server_name = pav.SmbHostName;
            if (this.isFaxSupported)
            {
                pae.fax_information.fax_number = pav.FaxNumber;
            }
            if (this.isIFaxSupported)
            {
                pae.ifax_information.address = pav.InetFAXAddr;
            }
            if (!isTOC)
            {
                pae.ftp_information.file_path = pav.FtpPath;
                pae.ftp_information.login_name = pav.FtpLoginName;
                pae.ftp_information.login_password = pav.FtpLoginPasswd;
                // Ports are always marked specified, so a value of 0 is sent as 0, not omitted.
                pae.ftp_information.port_numberSpecified = true;
                pae.ftp_information.port_number = pav.FtpPort;
                pae.smb_information.file_path = pav.SmbPath;
                pae.smb_information.login_name = pav.SmbLoginName;
                pae.smb_information.login_password = pav.SmbLoginPasswd;
                pae.smb_information.port_numberSpecified = true;
                pae.smb_information.port_number = pav.SmbPort;
                if (this.isFaxSupported)
                {
                    pae.fax_information.destination = pav.SendAddrName;
                    pae.fax_information.company = pav.SendCorpName;
                    pae.fax_information.department = pav.SendPostName;
                    // The honorific is sent only when supported: 1 and 2 map to DONO and SAMA, and
                    // other numbers are cast directly.
                    if (this.isKeisyouSupported)
                    {
                        pae.fax_information.honorificSpecified = true;
                        if (pav.SendKeisyou == 1)
                        {
                            pae.fax_information.honorific = HONORIFIC_TYPE.DONO;
                        }
                        else if (pav.SendKeisyou == 2)
                        {
                            pae.fax_information.honorific = HONORIFIC_TYPE.SAMA;
                        }
                        else
                        {
                            pae.fax_information.honorific = (HONORIFIC_TYPE)pav.SendKeisyou;
                        }
                    }
                    pae.fax_information.fcode_sub_address = pav.FaxSubaddress;
                    pae.fax_information.fcode_password = pav.FaxPassword;
                    pae.fax_information.connection_begining_speedSpecified = true;
                    pae.fax_information.connection_begining_speed = ConvertFaxStartSpeedToInt(pav.FaxCommSpeed);
                    pae.fax_information.ecmSpecified = true;
                    pae.fax_information.ecm = ConvertFaxOnOffToON_OFF_TYPE(pav.FaxECM);
                    pae.fax_information.code_send_settingSpecified = true;
                    pae.fax_information.code_send_setting = ConvertFaxOnOffToON_OFF_TYPE(pav.FaxEncryption);
                    // With encryption on, the key id is sent and the fcode sub-address and
                    // password are cleared. With it off, the key id is sent as 0. This branch also
                    // sets code_send_setting.
                    if (pav.FaxEncryption == FaxOnOff.On)
                    {
                        pae.fax_information.code_send_setting = ON_OFF_TYPE.ON;
                        pae.fax_information.code_key_id = pav.FaxEncryptKeyNumber;
                        pae.fax_information.code_key_idSpecified = true;
                        pae.fax_information.fcode_sub_address = string.Empty;
                        pae.fax_information.fcode_password = string.Empty;
                    }
                    else
                    {
                        pae.fax_information.code_send_setting = ON_OFF_TYPE.OFF;
                        pae.fax_information.code_key_id = 0;
                        pae.fax_information.code_key_idSpecified = true;
                    }
                    pae.fax_information.code_box_settingSpecified = true;
                    pae.fax_information.code_box_setting = ConvertFaxOnOffToON_OFF_TYPE(pav.FaxEncryptBoxEnabled);
                    int boxNumber;
                    // A box id that does not parse as an integer sends 0; "0007" sends 7.
                    int.TryParse(pav.FaxEncryptBoxID, out boxNumber);
                    pae.fax_information.code_box_numberSpecified = true;
                    pae.fax_information.code_box_number = boxNumber;
                }
                if (this.isIFaxSupported)
                {
                    pae.ifax_information.modeSpecified = true;
                    pae.ifax_information.mode = ConvertIFaxModeToFAX_MODE_TYPE(pav.InetFAXMode);
                    // Casts the stored int back to the flag enum. The converter emits entries only
                    // for the Res200x400, Res400x400 and Res600x600 bits.
                    pae.ifax_information.send_resolution = ConvertIFaxResolutionModeToFAX_MODE_TYPE((IFaxResolution)pav.InetFAXResolution);
                    pae.ifax_information.file_formatSpecified = true;
                    pae.ifax_information.file_format = ConvertIFaxFileFormatToIFAX_IMAGE_FILE_FORMAT_TYPE(pav.InetFAXFileType);
                    pae.ifax_information.file_sizeSpecified = true;
                    pae.ifax_information.file_size = ConvertIFaxPaperSizeToSENDING_SIZE_TYPE((IFaxPaperSize)pav.InetFAXDataSize);
                    pae.ifax_information.sending_mode = ConvertIFaxSENDINGModeToSENDING_MODE_TYPE(pav.IFaxSendModeType);
                    pae.ifax_information.sending_modeSpecified = true;
                }
            }
            LogEntryInfo("DeviceAddressBookBRAVALIAController.GetPERSONAL_ADDRESS_ENTRYByPersonalAddressValue() pae:", pae);
            return pae;
        }

        /// <summary>
        /// Converts a device group entry; isTOC true gives only the id and names. Otherwise each
        /// registration is sorted by address type into the member id arrays, and registrations of
        /// other types are ignored. Fax and i-fax arrays are set only when supported. The name is
        /// copied as is and may be null, unlike the kana.
        /// </summary>
        public GroupAddressValue GetGroupAddressValueByGROUP_ADDRESS_ENTRY(GROUP_ADDRESS_ENTRY gae, bool isTOC)
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetGroupAddressValueByGROUP_ADDRESS_ENTRY(): isTOC = {0}", isTOC);
            LogEntryInfo("DeviceAddressBookBRAVALIAController.GetGroupAddressValueByGROUP_ADDRESS_ENTRY(): (1) gae:", gae);
            GroupAddressValue gav = new GroupAddressValue();
            gav.Id = gae.name_information.id;
            gav.DisplayName = gae.name_information.name;
            gav.DisplayNameKana = ConvertToNotNullString(gae.name_information.furigana);
            if (!isTOC)
            {
                List<int> smbIds = new List<int>();
                List<int> ftpIds = new List<int>();
                List<int> mailIds = new List<int>();
                List<int> faxIds = new List<int>();
                List<int> ifaxIds = new List<int>();
                if (gae.group_address_registration_information != null)
                {
                    foreach (var registration in gae.group_address_registration_information)
                    {
                        // Each registration carries a nested contact entry; only its id is read.
                        int id = registration.personal_address.name_information.id;
                        switch (registration.type)
                        {
                            case AbAddressType.SMB:
                                smbIds.Add(id);
                                break;
                            case AbAddressType.FTP:
                                ftpIds.Add(id);
                                break;
                            case AbAddressType.EMAIL:
                                mailIds.Add(id);
                                break;
                            case AbAddressType.FAX:
                                faxIds.Add(id);
                                break;
                            case AbAddressType.IFAX:
                                ifaxIds.Add(id);
                                break;
                        }
                    }
                }
                gav.IdSMB = smbIds.ToArray();
                gav.IdFTP = ftpIds.ToArray();
                gav.IdMail = mailIds.ToArray();
                if (this.isFaxSupported)
                {
                    gav.IdFAX = faxIds.ToArray();
                }
                if (this.isIFaxSupported)
                {
                    gav.IdIFax = ifaxIds.ToArray();
                }
            }
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetGroupAddressValueByGROUP_ADDRESS_ENTRY(): (2) gav:", gav);
            return gav;
        }

        /// <summary>
        /// Builds a device group entry. Each member id in the SMB, FTP and mail arrays, plus fax
        /// and i-fax when supported, becomes one registration. address_number ends up as the
        /// registration count, or 0 with no members. Example: IdSMB [3] and IdMail [3, 4] give
        /// three registrations and address_number 3. Throws when a member contact is not known
        /// locally.
        /// </summary>
        public GROUP_ADDRESS_ENTRY GetGROUP_ADDRESS_ENTRYByGroupAddressValue(GroupAddressValue gav)
        {
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetGROUP_ADDRESS_ENTRYByGroupAddressValue(): (1) gav:", gav);
            GROUP_ADDRESS_ENTRY gae = new GROUP_ADDRESS_ENTRY();
            gae.address_number = gav.Id;
            gae.name_information = new NAME_INFORMATION_ENTRY();
            gae.name_information.id = gav.Id;
            gae.name_information.idSpecified = true;
            // Only a null kana falls back to DisplayName here; an empty kana is sent as empty
            // furigana.
            gae.name_information.furigana = ConvertToNotNullString(gav.DisplayNameKana ?? gav.DisplayName);
            gae.name_information.furiganaKana = ConvertToNotNullString(gav.DisplayNameKana);
            gae.name_information.name = ConvertToNotNullString(gav.DisplayName);

            List<GROUP_ADDRESS_REGISTRATION_INFORMATION_ENTRY> registrations = new List<GROUP_ADDRESS_REGISTRATION_INFORMATION_ENTRY>();
            foreach (int id in gav.IdSMB)
            {
                registrations.Add(CreateRegistrationEntry(AbAddressType.SMB, id));
            }
            foreach (int id in gav.IdFTP)
            {
                registrations.Add(CreateRegistrationEntry(AbAddressType.FTP, id));
            }
            foreach (int id in gav.IdMail)
            {
                registrations.Add(CreateRegistrationEntry(AbAddressType.EMAIL, id));
            }
            if (this.isFaxSupported)
            {
                foreach (int id in gav.IdFAX)
                {
                    registrations.Add(CreateRegistrationEntry(AbAddressType.FAX, id));
                }
            }
            if (this.isIFaxSupported)
            {
                foreach (int id in gav.IdIFax)
                {
                    registrations.Add(CreateRegistrationEntry(AbAddressType.IFAX, id));
                }
            }

            // With no members the registration array is sent as null, not as an empty array.
            if (registrations.Count > 0)
            {
                gae.group_address_registration_information = registrations.ToArray();
                gae.address_number = registrations.Count;
            }
            else
            {
                gae.group_address_registration_information = null;
                gae.address_number = 0;
            }
            LogEntryInfo("DeviceAddressBookBRAVALIAController.GetGROUP_ADDRESS_ENTRYByGroupAddressValue(): (1) gae:", gae);
            return gae;
        }

        /// <summary>
        /// Creates a registration that carries only the member's id, taken from the locally known
        /// contact; names stay null. A contact missing from both _contacts and _addedContactEntries
        /// throws with OptionsStatus_abRegistrationEntryNotFound.
        /// </summary>
        private GROUP_ADDRESS_REGISTRATION_INFORMATION_ENTRY CreateRegistrationEntry(AbAddressType type, int id)
        {
            PERSONAL_ADDRESS_ENTRY pae = GetPersonalAddressEntryFromLocal(id);
            if (pae == null)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.CreateRegistrationEntry(): Cannot find pae");
                throw new AddressBookControllerException("Internal error", OperationStatusInfo.OptionsStatus_abRegistrationEntryNotFound);
            }
            GROUP_ADDRESS_REGISTRATION_INFORMATION_ENTRY registration = new GROUP_ADDRESS_REGISTRATION_INFORMATION_ENTRY();
            registration.type = type;
            registration.personal_address = new PERSONAL_ADDRESS_ENTRY();
            registration.personal_address.name_information = new NAME_INFORMATION_ENTRY();
            registration.personal_address.name_information.id = pae.name_information.id;
            registration.personal_address.name_information.idSpecified = true;
            registration.personal_address.name_information.name = null;
            registration.personal_address.name_information.furigana = null;
            return registration;
        }

        /// <summary>
        /// Null becomes an empty string; other strings pass unchanged.
        /// </summary>
        public static string ConvertToNotNullString(string value)
        {
            return value ?? string.Empty;
        }

        public static string ConvertToNullString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            return value;
        }

        /// <summary>
        /// Accepts only 9600, 14400 and 33600; any other number, such as 28800, reads as Speed9600.
        /// </summary>
        public static FaxStartSpeed ConvertIntToFaxStartSpeed(int value)
        {
            if (value == 9600)
            {
                return FaxStartSpeed.Speed9600;
            }
            if (value == 14400)
            {
                return FaxStartSpeed.Speed14400;
            }
            if (value == 33600)
            {
                return FaxStartSpeed.Speed33600;
            }
            return FaxStartSpeed.Speed9600;
        }

        /// <summary>
        /// Inverse mapping; enum values outside the three known ones are sent as 9600.
        /// </summary>
        public static int ConvertFaxStartSpeedToInt(FaxStartSpeed value)
        {
            if (value == FaxStartSpeed.Speed9600)
            {
                return 9600;
            }
            if (value == FaxStartSpeed.Speed14400)
            {
                return 14400;
            }
            if (value == FaxStartSpeed.Speed33600)
            {
                return 33600;
            }
            return 9600;
        }

        /// <summary>
        /// Only ON maps to On; every other value reads as Off. The inverse below maps only On to
        /// ON.
        /// </summary>
        public static FaxOnOff ConvertON_OFF_TYPEToFaxOnOff(ON_OFF_TYPE value)
        {
            if (value == ON_OFF_TYPE.ON)
            {
                return FaxOnOff.On;
            }
            return FaxOnOff.Off;
        }

        public static ON_OFF_TYPE ConvertFaxOnOffToON_OFF_TYPE(FaxOnOff value)
        {
            if (value == FaxOnOff.On)
            {
                return ON_OFF_TYPE.ON;
            }
            return ON_OFF_TYPE.OFF;
        }

        /// <summary>
        /// Only SIMPLE maps to Simple, and any other mode reads as Full; the inverse defaults to
        /// FULL the same way.
        /// </summary>
        public static IFaxMode ConvertFAX_MODE_TYPEToIFaxMode(FAX_MODE_TYPE value)
        {
            if (value == FAX_MODE_TYPE.SIMPLE)
            {
                return IFaxMode.Simple;
            }
            return IFaxMode.Full;
        }

        public static FAX_MODE_TYPE ConvertIFaxModeToFAX_MODE_TYPE(IFaxMode value)
        {
            if (value == IFaxMode.Simple)
            {
                return FAX_MODE_TYPE.SIMPLE;
            }
            return FAX_MODE_TYPE.FULL;
        }

        /// <summary>
        /// Only Direct maps to DIRECT, and everything else becomes VIA_SERVER; the inverse defaults
        /// to ViaServer.
        /// </summary>
        public static SENDING_MODE_TYPE ConvertIFaxSENDINGModeToSENDING_MODE_TYPE(SENDINGMODETYPE value)
        {
            if (value == SENDINGMODETYPE.Direct)
            {
                return SENDING_MODE_TYPE.DIRECT;
            }
            return SENDING_MODE_TYPE.VIA_SERVER;
        }

        public static SENDINGMODETYPE ConvertSENDINGMODETYPEToIFaxSENDINGMode(SENDING_MODE_TYPE value)
        {
            if (value == SENDING_MODE_TYPE.DIRECT)
            {
                return SENDINGMODETYPE.Direct;
            }
            return SENDINGMODETYPE.ViaServer;
        }

        /// <summary>
        /// ORs one flag per listed resolution: [Item200x100, Item400x400] gives Res200x100 |
        /// Res400x400. Null gives 0, and unlisted values add nothing.
        /// </summary>
        public static IFaxResolution ConvertFAX_MODE_TYPEToIFaxResolutionMode(SCAN_RESOLUTION_TYPE[] value)
        {
            IFaxResolution result = 0;
            if (value == null)
            {
                return result;
            }
            foreach (var resolution in value)
            {
                switch (resolution)
                {
                    case SCAN_RESOLUTION_TYPE.Item200x100:
                        result |= IFaxResolution.Res200x100;
                        break;
                    case SCAN_RESOLUTION_TYPE.Item200x200:
                        result |= IFaxResolution.Res200x200;
                        break;
                    case SCAN_RESOLUTION_TYPE.Item200x400:
                        result |= IFaxResolution.Res200x400;
                        break;
                    case SCAN_RESOLUTION_TYPE.Item400x400:
                        result |= IFaxResolution.Res400x400;
                        break;
                    case SCAN_RESOLUTION_TYPE.Item600x600:
                        result |= IFaxResolution.Res600x600;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Produces entries only for the Res200x400, Res400x400 and Res600x600 bits, in that order;
        /// other bits yield no entry.
        /// </summary>
        public static SCAN_RESOLUTION_TYPE[] ConvertIFaxResolutionModeToFAX_MODE_TYPE(IFaxResolution value)
        {
            List<SCAN_RESOLUTION_TYPE> result = new List<SCAN_RESOLUTION_TYPE>();
            if ((value & IFaxResolution.Res200x400) != 0)
            {
                result.Add(SCAN_RESOLUTION_TYPE.Item200x400);
            }
            if ((value & IFaxResolution.Res400x400) != 0)
            {
                result.Add(SCAN_RESOLUTION_TYPE.Item400x400);
            }
            if ((value & IFaxResolution.Res600x600) != 0)
            {
                result.Add(SCAN_RESOLUTION_TYPE.Item600x600);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Adds one pair to both dictionaries, so the two lookups stay inverse.
        /// </summary>
        private static void AddSizePair(SENDING_SIZE_TYPE sendingSize, IFaxPaperSize paperSize)
        {
            dicSize1.Add(sendingSize, paperSize);
            dicSize2.Add(paperSize, sendingSize);
        }

        /// <summary>
        /// Looks up the paper size; unmapped values read as A4.
        /// </summary>
        public static IFaxPaperSize ConvertSENDING_SIZE_TYPEToIFaxPaperSize(SENDING_SIZE_TYPE value)
        {
            IFaxPaperSize result;
            if (dicSize1.TryGetValue(value, out result))
            {
                return result;
            }
            return IFaxPaperSize.A4;
        }

        /// <summary>
        /// Inverse lookup; unmapped sizes are sent as A4.
        /// </summary>
        public static SENDING_SIZE_TYPE ConvertIFaxPaperSizeToSENDING_SIZE_TYPE(IFaxPaperSize value)
        {
            SENDING_SIZE_TYPE result;
            if (dicSize2.TryGetValue(value, out result))
            {
                return result;
            }
            return SENDING_SIZE_TYPE.A4;
        }

        /// <summary>
        /// Maps the four TIFF codings; any other value reads as Mh.
        /// </summary>
        public static IFaxFileFormat ConvertIFAX_IMAGE_FILE_FORMAT_TYPEToIFaxFileFormat(IFAX_IMAGE_FILE_FORMAT_TYPE value)
        {
            switch (value)
            {
                case IFAX_IMAGE_FILE_FORMAT_TYPE.TIFF_JBIG:
                    return IFaxFileFormat.Jbig;
                case IFAX_IMAGE_FILE_FORMAT_TYPE.TIFF_MH:
                    return IFaxFileFormat.Mh;
                case IFAX_IMAGE_FILE_FORMAT_TYPE.TIFF_MMR:
                    return IFaxFileFormat.Mmr;
                case IFAX_IMAGE_FILE_FORMAT_TYPE.TIFF_MR:
                    return IFaxFileFormat.Mr;
                default:
                    return IFaxFileFormat.Mh;
            }
        }

        /// <summary>
        /// Inverse mapping; other values are sent as TIFF_MH.
        /// </summary>
        public static IFAX_IMAGE_FILE_FORMAT_TYPE ConvertIFaxFileFormatToIFAX_IMAGE_FILE_FORMAT_TYPE(IFaxFileFormat value)
        {
            switch (value)
            {
                case IFaxFileFormat.Jbig:
                    return IFAX_IMAGE_FILE_FORMAT_TYPE.TIFF_JBIG;
                case IFaxFileFormat.Mh:
                    return IFAX_IMAGE_FILE_FORMAT_TYPE.TIFF_MH;
                case IFaxFileFormat.Mmr:
                    return IFAX_IMAGE_FILE_FORMAT_TYPE.TIFF_MMR;
                case IFaxFileFormat.Mr:
                    return IFAX_IMAGE_FILE_FORMAT_TYPE.TIFF_MR;
                default:
                    return IFAX_IMAGE_FILE_FORMAT_TYPE.TIFF_MH;
            }
        }

        /// <summary>
        /// Writes one trace message that lists each section's properties, or a null marker; values
        /// pass through LogProtector.Protect.
        /// </summary>
        private static void LogEntryInfo(string message, PERSONAL_ADDRESS_ENTRY pae)
        {
            StringBuilder result = new StringBuilder(message);
            if (pae == null)
            {
                result.AppendLine("Object is NULL");
            }
            else
            {
                result.AppendLine(string.Format("Property values for '{0}' object:", pae.GetType()));
                InfoSubObject("Property name_information", pae.name_information, result);
                InfoSubObject("Property email_information", pae.email_information, result);
                InfoSubObject("Property fax_information", pae.fax_information, result);
                InfoSubObject("Property ftp_information", pae.ftp_information, result);
                InfoSubObject("Property ifax_information", pae.ifax_information, result);
                InfoSubObject("Property smb_information", pae.smb_information, result);
            }
            _logger.LogTrace(result.ToString());
        }

        /// <summary>
        /// Group version: logs address_number, the name properties and only the registration count,
        /// not the members.
        /// </summary>
        private static void LogEntryInfo(string message, GROUP_ADDRESS_ENTRY gae)
        {
            StringBuilder result = new StringBuilder(message);
            if (gae == null)
            {
                result.AppendLine("Object is NULL");
            }
            else
            {
                result.AppendLine(string.Format("Property values for '{0}' object:", gae.GetType()));
                result.AppendLine("Property name_information.address_number " + gae.address_number.ToString());
                InfoSubObject("Property name_information", gae.name_information, result);
                if (gae.group_address_registration_information == null)
                {
                    result.AppendLine("Property group_address_registration_information: NULL");
                }
                else
                {
                    result.AppendLine().AppendFormat("Property group_address_registration_information has {0} items:", gae.group_address_registration_information.Length);
                }
            }
            _logger.LogTrace(result.ToString());
        }

        /// <summary>
        /// Appends one line per public property of obj, found by reflection. {1,-30} pads the name
        /// left-aligned to 30 characters, and {2,20} right-aligns the value in 20. A getter that
        /// throws yields an error line instead of stopping the dump.
        /// </summary>
        public static void InfoSubObject(string mes, object obj, StringBuilder result)
        {
            if (obj == null)
            {
                result.AppendLine().AppendFormat("{0} : NULL", mes);
                return;
            }
            foreach (PropertyInfo property in obj.GetType().GetProperties())
            {
                try
                {
                    result.AppendLine().AppendFormat("{0}.{1,-30} has value {2,20}.", mes, property.Name, LogProtector.Protect(property.GetValue(obj, null)?.ToString()));
                }
                catch (Exception)
                {
                    result.AppendLine().AppendFormat("{0}.{1,-30} error occured while reading.", mes, property.Name);
                }
            }
        }

        /// <summary>
        /// Device was found supporting OneTouch Key ?
        /// </summary>
        public bool IsSupportOneTouchKey => _isSupportOneTouchKey && _model.BravaliaModel.IsSupportOneTouchKey;

        /// <summary>
        /// This function reads One Touch Keys count from the device, if the device supports One Touch Keys. Returns -1 if OneTouchKey are not suported or if count was unreadable.
        /// </summary>
        /// <returns></returns>
        public int GetOneTouchKeysCountFromDevice()
        {
            // Returns the panel's key count only when the result is OK and count is specified. Any
            // other result, and every exception, gives -1. The session is closed in finally.
            try
            {
                this._oneTouchService.UserToken = Relogin(ServiceKind.PanelService);

                var enumerationRequest = new get_one_touch_key_countRequest();
                var enumerationResponse = this._oneTouchService.get_one_touch_key_count(enumerationRequest);
                _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetOneTouchKeysCountFromDevice(): oneTouchService result = {0}, isCountSpecified = {1}", enumerationResponse.result, enumerationResponse.countSpecified);

                if (enumerationResponse.result == PanelResultCode.OK && enumerationResponse.countSpecified)
                {
                    return enumerationResponse.count;
                }
                else
                {
                    _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetOneTouchKeysCountFromDevice(): count = -1");
                    return -1;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.GetOneTouchKeysCountFromDevice(): Exception caught:", ex);
                return -1;
            }
            finally
            {
                Logout();
            }
        }

        /// <summary>
        /// This function returns count of One Touch Key. It also count unsubmitted records, so count is different to count on the device.
        /// </summary>
        /// <returns></returns>
        public int GetOneTouchKeysCount()
        {
            // Local count with pending adds and removes: 8 loaded + 2 queued adds - 1 queued
            // removal = 9. AddOneTouchKeyRecord uses it to enforce MaxOneTouchKeys.
            int res = _oneTouchKeys.Length + _casheAddOneTouchKeys.Count - _casheRemoveOneTouchKeys.Count;
            _logger.LogTrace("DeviceAddressBookBRAVALIAController.GetOneTouchKeyCount(): this.oneTouchKeys.Length = {0}, casheAddGroups.Count = {1}, this.casheRemoveOneTouchKeys.Count = {2}, GetOneTouchKeysCount() = {3}", this._oneTouchKeys.Length, this._casheAddOneTouchKeys.Count, this._casheRemoveOneTouchKeys.Count, res);
            return res;
        }

        /// <summary>
        /// This functions loads One Touch Key data into memory (RAM cache) without call back.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<OneTouchKeyValue> LoadOneTouchKeyData()
        {
            // The device read happens inside this call; the returned sequence converts the entries
            // when enumerated.
            _cancel = false;
            CleanAllOneTouchCaches();
            if (!this._cancel)
            {
                //only receive one touch key data
                return ReadAllOneTouchKeysFromDevice();
            }
            else
            {
                return new List<OneTouchKeyValue>();
            }
        }


        /// <summary>
        /// This functions clears One Touch Keys from the device
        /// </summary>
        /// <returns></returns>
        public bool ClearOneTouchKey()
        {
            // Removes every loaded one-touch key and submits, with the same muted events and
            // single Clear result as ClearAddressBook. Returns true in all cases.
            OperationResultDescription opResult = new OperationResultDescription(0, OperationResult.OK, String.Empty);
            this._lastErrMessage = null;
            this._wasError = false;
            _dataChanged = false;//do not perform callback event

            try
            {

                //Remove all registered One Touch Keys

                foreach (var pae in this._oneTouchKeys)
                {
                    // Only keys in _oneTouchKeys are removed. Queued adds and edits are also sent
                    // by SubmitOneTouchKeys.
                    RemoveOneTouchKeyRecord(pae.id);
                }

                //Submitting
                SubmitOneTouchKeys();

                CleanAllOneTouchCaches();
                if (this._wasError)
                {
                    opResult.Message = this._lastErrMessage;
                    opResult.Result = OperationResult.Error;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError($"DeviceAddressBookBRAVALIAController.ClearOneToucKey(): Exception caught: {ex}");
                opResult.SetException(ConvertException(ex));
            }
            finally
            {
                this._dataChanged = true;
            }

            OnOperationResultEvent(new GroupOperationResultDescription(OperationType.Clear, opResult));
            return true;
        }

        /// <summary>
        /// This functions cleans the One Touch Key RAM cache and reads the One Touch Keys from the device again
        /// </summary>
        public void ReInitializeOneTouchKey()
        {
            // Pending one-touch changes are lost. The sequence returned by the read is discarded,
            // leaving only _oneTouchKeys filled.
            CleanAllOneTouchCaches();
            ReadAllOneTouchKeysFromDevice();
        }

        /// <summary>
        /// This function submits all RAM cached changes to the device
        /// </summary>
        public void SubmitOneTouchKeys()
        {
            // Resets the cancel flag, so a cancel during the address-book part of Submit does not
            // stop this phase. Adds run first, then edits, then removals.
            _cancel = false;
            SubmitCasheAddOneTouchKeys();
            SubmitCasheEditOneTouchKeys();
            SubmitCasheRemoveOneTouchKeys();
        }

        /// <summary>
        /// This function adds new entry to a RAM cache for a new One Touch Key.
        /// </summary>
        /// <param name="oneTouchKey"></param>
        /// <returns></returns>
        public int AddOneTouchKeyRecord(OneTouchKeyValue oneTouchKey)
        {
            // The capacity check includes queued adds and removals. At MaxOneTouchKeys an error
            // event is raised and the key is not queued.
            if (this.GetOneTouchKeysCount() >= this._model.MaxOneTouchKeys)
            {
                _logger.LogTrace("DeviceAddressBookBRAVALIAController.AddOneTouchKeyRecord(): GetOneTouchKeysCount() >= _model.MaxOneTouchKeys");
                GroupOperationResultDescription groupOpResult = new GroupOperationResultDescription(OperationType.AddOneTouchKey);
                OperationResultDescription itemRes = new OperationResultDescription(oneTouchKey.SubmittedId, oneTouchKey.DisplayName, OperationResult.Error);
                itemRes.SetException(new AddressBookControllerException($"AbMaxOneTouchKeyReach - {this._model.MaxOneTouchKeys}", OperationStatusInfo.OptionsStatus_abMaxOneTouchKeyReach));
                groupOpResult.Results.Add(itemRes);
                OnOperationResultEvent(groupOpResult);
                return oneTouchKey.Id;
            }

            // Unlike contacts and groups, a one-touch key gets its number when queued, and once
            // queued it counts as taken for the next call.
            if (oneTouchKey.Id < 0)
            {
                oneTouchKey.Id = this.GetMinimumUnusedNumberForOneTouchKey();
            }

            lock (this._casheAddOneTouchKeys)
            {
                this._casheAddOneTouchKeys.Add(oneTouchKey);
            }
            return oneTouchKey.Id;
        }


        /// <summary>
        /// This function adds edited One Touch Key information into RAM cache, for further submitting. 
        /// </summary>
        /// <param name="oneTouchKey"></param>
        public void EditOneTouchKeyRecord(OneTouchKeyValue oneTouchKey)
        {
            // Waits in the queue until SubmitOneTouchKeys.
            lock (this._casheEditOneTouchKeys)
            {
                this._casheEditOneTouchKeys.Add(oneTouchKey);
            }
        }

        /// <summary>
        /// This functions reads One Touch Key information from the device and returns as IEnumerator
        /// </summary>
        /// <returns></returns>
        public IEnumerable<OneTouchKeyValue> ReadAllOneTouchKeysFromDevice()
        {
            // Reads all one-touch keys through the panel enumeration protocol: create with the
            // page size, page with get_one_touch_key_list until END_OF_LIST, sleep on SYSTEM_BUSY,
            // then destroy. Unlike the contact read, _oneTouchKeys is set only once, after the
            // loop. The result is a lazily converted sequence over the list read.
            _cancel = false;

            List<ONE_TOUCH_KEY_ENTRY> tmpOneTouchKeys = new List<ONE_TOUCH_KEY_ENTRY>();

            try
            {
                this._oneTouchKeys = Array.Empty<ONE_TOUCH_KEY_ENTRY>();

                // The panel service uses its own session kind, so the restriction property for the
                // panel is the one checked.
                this._oneTouchService.UserToken = this.Relogin(ServiceKind.PanelService);
                var enumerationRequest = new create_one_touch_key_enumerationRequest();
                enumerationRequest.number = this.maxReadOneTouchKeysAtATime;
                var enumerationResponse = this._oneTouchService.create_one_touch_key_enumeration(enumerationRequest);
                _logger.LogTrace($"DeviceAddressBookBRAVALIAController.ReadAllOneTouchKeysFromDevice(): enumerationResponse.result = {enumerationResponse.result}");
                if (enumerationResponse.result != PanelResultCode.OK)
                {
                    throw new AddressBookControllerException("Internal error", OperationStatusInfo.ErrorFrameworkInternal);
                }

                while (!this._cancel)
                {
                    var getListRequest = new get_one_touch_key_listRequest();
                    getListRequest.enumeration = enumerationResponse.enumeration;
                    var getListResponse = this._oneTouchService.get_one_touch_key_list(getListRequest);
                    _logger.LogTrace($"DeviceAddressBookBRAVALIAController.ReadAllOneTouchKeysFromDevice(): getListResponse.result = {getListResponse.result}");
                    if (getListResponse.result == PanelResultCode.SYSTEM_BUSY)
                    {
                        // Skip a while if device is busy
                        _logger.LogTrace($"DeviceAddressBookBRAVALIAController.ReadAllOneTouchKeysFromDevice(): Go to sleep for a while");
                        Thread.Sleep(DeviceAddressBookBRAVALIAController.waitForAWhileConst);
                    }
                    else if (getListResponse.result == PanelResultCode.OK || getListResponse.result == PanelResultCode.END_OF_LIST)
                    {
                        if (getListResponse.information != null)
                        {
                            tmpOneTouchKeys.AddRange(getListResponse.information);
                        }
                        if (getListResponse.result == PanelResultCode.END_OF_LIST)
                        {
                            break;
                        }
                    }
                    else
                    {
                        throw new AddressBookControllerException("Internal error", OperationStatusInfo.ErrorFrameworkInternal);
                    }
                }
                // Also reached when cancelled, giving the keys read so far.
                this._oneTouchKeys = tmpOneTouchKeys.ToArray();

                var destroyEnumerationRequest = new destroy_one_touch_key_enumerationRequest();
                destroyEnumerationRequest.enumeration = enumerationResponse.enumeration;
                var destroyEnumerationResponse = this._oneTouchService.destroy_one_touch_key_enumeration(destroyEnumerationRequest);
                _logger.LogTrace($"DeviceAddressBookBRAVALIAController.ReadAllOneTouchKeysFromDevice(): destroyEnumerationResponse.result = {destroyEnumerationResponse.result}");

                if (destroyEnumerationResponse.result != PanelResultCode.OK)
                {
                    throw new AddressBookControllerException("Internal error", OperationStatusInfo.ErrorFrameworkInternal);
                }
                _logger.LogTrace($"DeviceAddressBookBRAVALIAController.ReadAllOneTouchKeysFromDevice(): GetPersonalRecordsCount = {tmpOneTouchKeys.Count}");
            }
            catch (Exception ex)
            {
                _logger.LogError($"DeviceAddressBookBRAVALIAController.ReadAllOneTouchKeysFromDevice(): Exception caught: {ex}");
                throw ConvertException(ex);
            }
            finally
            {
                this.Logout();
            }

            // The conversion runs when the caller enumerates; the list read stays behind it.
            return tmpOneTouchKeys.Select(ReadOneTouchKeyEntryToValue);
        }


        /// <summary>
        /// This function returns single One Touch Key information from RAM cache.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public OneTouchKeyValue GetOneTouchKeyRecordByIndex(int index)
        {
            // 1-based index into the loaded keys. A bad index is converted as in
            // GetGroupTOCRecord.
            _logger.LogTrace($"DeviceAddressBookBRAVALIAController.GetOneTouchKeyByIndex(): index = {index}");
            try
            {
                var pae = _oneTouchKeys[index - 1];
                return ReadOneTouchKeyEntryToValue(pae);
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.GetOneTouchKeyByIndex(): Exception caught:", ex);
                throw ConvertException(ex);
            }
        }

        /// <summary>
        /// This function returns information which destination type are already in use on the One Touch Key on the device. 
        /// </summary>
        /// <param name="addressId"></param>
        /// <returns></returns>
        public List<OneTouchAddressType> GetUsedDestinations(int addressId)
        {
            // Lists the destination types of loaded keys that point at addressId. A key without a
            // specified type counts as Group and ends the scan, so keys after it are not listed.
            var usedDestinations = this._oneTouchKeys.Where(oneTouchKey => oneTouchKey.address.address_id == addressId);
            List<OneTouchAddressType> res = new List<OneTouchAddressType>();

            foreach (var usedDestination in usedDestinations)
            {
                if (!usedDestination.address.address_typeSpecified)
                {
                    res.Add(OneTouchAddressType.Group);
                    break;
                }

                var addrType = ReadOneTouchAddressEntryType(usedDestination.address.address_type);
                res.Add(addrType);
            }

            return res;
        }

        /// <summary>
        /// This function checks is destination already in use on the one touch key on the device. 
        /// </summary>
        /// <param name="addressId"></param>
        /// <param name="addressType"></param>
        /// <returns>true if Address id exists. address-type is optional, older implementation does not check address-type</returns>
        public bool IsUsedDestination(int addressId, OneTouchAddressType addressType)
        {

            // A key matches when address_id equals addressId and either its type is specified and
            // equals the mapped type, or the query type is Group. A Group query therefore matches
            // any key with that id. GetOneTouchAddressEntry maps Group to SMB, but the flag makes
            // that value irrelevant.
            var groupAddressType = addressType == OneTouchAddressType.Group;
            var addressTypeEntry = GetOneTouchAddressEntry(addressType);
            var oneTouchKeyAddress = _oneTouchKeys
              .Select(oneTouchKey => oneTouchKey.address)
              .Any(address => address.address_id == addressId && (address.address_typeSpecified && address.address_type == (addressTypeEntry) || groupAddressType));
            return oneTouchKeyAddress;
        }

        /// <summary>
        /// This function returns minimal unused number for a One Touch Key. This number is checking with the RAM cache.
        /// </summary>
        /// <returns></returns>
        public int GetMinimumUnusedNumberForOneTouchKey()
        {

            // Smallest positive number not taken by loaded keys, queued adds or added entries.
            // After sorting, it returns 1 when the list is empty or starts above 1, else the first
            // gap, else the last plus one. Examples: [1, 2, 4] gives 3; [2, 3] gives 1; [1, 2, 3]
            // gives 4; [1, 1, 2] gives 3.
            List<int> existedNumbers = new List<int>(this._oneTouchKeys.Length + this._casheAddOneTouchKeys.Count);

            existedNumbers.AddRange(this._oneTouchKeys.Select(oneTouchKey => oneTouchKey.id));

            lock (_casheAddOneTouchKeys)
            {
                existedNumbers.AddRange(this._casheAddOneTouchKeys.Select(oneTouchKey => oneTouchKey.Id));
            }

            lock (_addedOneTouchKeyEntries)
            {
                existedNumbers.AddRange(this._addedOneTouchKeyEntries.Select(oneTouchKey => oneTouchKey.id));
            }

            existedNumbers.Sort();

            if (existedNumbers.Count == 0 || existedNumbers[0] > 1)
            {
                return 1;
            }

            for (int i = 1; i < existedNumbers.Count; i++)
            {
                if (existedNumbers[i] - existedNumbers[i - 1] > 1)
                {
                    return existedNumbers[i - 1] + 1;
                }
            }

            return existedNumbers[existedNumbers.Count - 1] + 1;

        }

        /// <summary>
        /// This function returns all numbers up to the model maximum that are not used by a One Touch Key on the device.
        /// </summary>
        /// <returns></returns>
        public List<int> GetUnusedNumbersForOneTouchKey()
        {
            // Numbers 1 to MaxOneTouchKeys minus those of loaded keys; queued adds are not
            // excluded.
            int maxItems = _model.MaxOneTouchKeys;

            List<int> result = new List<int>(maxItems);

            for (int i = 1; i <= maxItems; i++)
            {
                result.Add(i);
            }

            foreach (var pae in this._oneTouchKeys)
            {
                result.Remove(pae.id);
            }
            return result;
        }

        /// <summary>
        /// This function checks is One Touch Key already exists. oneTouchKey.AddressType is optional, older implementation only checked id.
        /// </summary>
        /// <param name="oneTouchKey"></param>
        /// <returns></returns>
        public bool IsAlredyExistOneTouchKey(OneTouchKeyValue oneTouchKey)
        {
            // Converts first, so an AddressId of 0 or less, or an unsupported fax type, throws
            // here. It then matches loaded keys on address_type and address_id;
            // address_typeSpecified is not compared.
            var addressEntry = GetOneTouchKeyEntryFromValue(oneTouchKey).address;

            var res = _oneTouchKeys.Select(existingKey => existingKey.address)
              .Any(address => address.address_type == addressEntry.address_type
                          && address.address_id == addressEntry.address_id);

            return res;
        }

        /// <summary>
        /// This function removes One Touch Key from the device.
        /// </summary>
        /// <param name="id"></param>
        public void RemoveOneTouchKeyRecord(int id)
        {
            // Waits in the queue until SubmitOneTouchKeys. Duplicate ids fail their batch.
            _logger.LogTrace($"DeviceAddressBookBRAVALIAController.RemoveOneTouchKeyRecord(): id = {id}");
            lock (_casheRemoveOneTouchKeys)
            {
                this._casheRemoveOneTouchKeys.Add(id);
            }
        }

        /// <summary>
        /// Collects the ids of loaded contacts in array order, walking the TOC index from 1 to the
        /// array length.
        /// </summary>
        public List<int> GetContactIds()
        {
            List<int> ids = new List<int>();
            int count = this._contacts.Length;
            for (int index = 1; index <= count; index++)
            {
                int id = GetPersonalTOCRecord(index).Id;
                ids.Add(id);
            }
            return ids;
        }

        /// <summary>
        /// Collects group ids through GetGroupTOCRecord, with the loop bound taken from
        /// GetGroupRecordsCount.
        /// </summary>
        public List<int> GetGroupIds()
        {
            List<int> ids = new List<int>();
            int count = GetGroupRecordsCount();
            for (int index = 1; index <= count; index++)
            {
                int id = GetGroupTOCRecord(index).Id;
                ids.Add(id);
            }
            return ids;
        }

        /// <summary>
        /// Empties the one-touch queues, the added entries and the loaded array.
        /// </summary>
        private void CleanAllOneTouchCaches()
        {
            this._casheAddOneTouchKeys.Clear();
            this._casheEditOneTouchKeys.Clear();
            this._casheRemoveOneTouchKeys.Clear();
            this._addedOneTouchKeyEntries.Clear();
            this._oneTouchKeys = new ONE_TOUCH_KEY_ENTRY[0];
        }

        /// <summary>
        /// Batches queued one-touch adds into add_one_touch_key calls and matches per-item errors
        /// by key id to specific messages. Errors with ids outside the batch are ignored. No
        /// capacity counter is kept, since AddOneTouchKeyRecord checks the limit at queue time.
        /// </summary>
        private void SubmitCasheAddOneTouchKeys()
        {
            try
            {
                while (this._casheAddOneTouchKeys.Count > 0)
                {
                    if (this._cancel)
                    {
                        _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCacheAddOneTouchKeys(): Cancelled");
                        break;
                    }
                    GroupOperationResultDescription groupOpResult = new GroupOperationResultDescription(OperationType.AddOneTouchKey);
                    Dictionary<int, OperationResultDescription> resultsById = new Dictionary<int, OperationResultDescription>(this.maxAddOneTouchKeysAtATime);
                    try
                    {
                        List<OneTouchKeyValue> keysToAdd = new List<OneTouchKeyValue>(this.maxAddOneTouchKeysAtATime);
                        MoveFromListToListItemsWithLock(this._casheAddOneTouchKeys, keysToAdd, this.maxAddOneTouchKeysAtATime);
                        List<ONE_TOUCH_KEY_ENTRY> entries = new List<ONE_TOUCH_KEY_ENTRY>();
                        foreach (var oneTouchKey in keysToAdd)
                        {
                            // AddOneTouchKeyRecord already numbers negative ids; this repeats the
                            // check for any key still negative.
                            if (oneTouchKey.Id < 0)
                            {
                                oneTouchKey.Id = GetMinimumUnusedNumberForOneTouchKey();
                            }
                            ONE_TOUCH_KEY_ENTRY entry;
                            // A conversion failure is reported for this key alone, and the key is
                            // skipped.
                            try
                            {
                                entry = GetOneTouchKeyEntryFromValue(oneTouchKey);
                            }
                            catch (Exception ex)
                            {
                                _logger.LogError($"DeviceAddressBookBRAVALIAController.SubmitCacheAddOneTouchKeys(): Exception caught: {ex}");
                                OperationResultDescription errorRes = new OperationResultDescription(oneTouchKey.SubmittedId, oneTouchKey.DisplayName, OperationResult.Error, "");
                                errorRes.SetException(ex);
                                OnOperationResultEvent(new GroupOperationResultDescription(OperationType.AddOneTouchKey, errorRes));
                                continue;
                            }
                            entries.Add(entry);
                            OperationResultDescription itemRes = new OperationResultDescription(oneTouchKey.SubmittedId, oneTouchKey.DisplayName, OperationResult.OK, "");
                            groupOpResult.Results.Add(itemRes);
                            resultsById.Add(oneTouchKey.Id, itemRes);
                        }

                        // Recorded before the device call, so GetMinimumUnusedNumberForOneTouchKey
                        // treats these numbers as taken.
                        lock (this._addedOneTouchKeyEntries)
                        {
                            this._addedOneTouchKeyEntries.AddRange(entries);
                        }

                        this._oneTouchService.UserToken = this.Relogin(ServiceKind.PanelService);
                        var res = this._oneTouchService.add_one_touch_key(entries.ToArray());
                        _logger.LogTrace($"DeviceAddressBookBRAVALIAController.SubmitCacheAddOneTouchKeys(): res.result = {res.result}");
                        if (res.result != PanelResultCode.OK)
                        {
                            string message;
                            OperationStatusInfo status;
                            if (res.result == PanelResultCode.DEVICE_BUSY)
                            {
                                message = "System is busy";
                                status = OperationStatusInfo.OptionsStatus_abSystemBusy;
                            }
                            else
                            {
                                message = "Internal error";
                                status = OperationStatusInfo.ErrorFrameworkInternal;
                            }
                            Exception error = new AddressBookControllerException(message, status);
                            if (res.error_information != null && res.error_information.Length != 0)
                            {
                                foreach (var errorInfo in res.error_information)
                                {
                                    // Panel error entries carry the id in information, not
                                    // name_information as in the address-book replies.
                                    if (resultsById.TryGetValue(errorInfo.information.id, out OperationResultDescription failedRes))
                                    {
                                        string itemMessage;
                                        OperationStatusInfo itemStatus;
                                        switch (errorInfo.result)
                                        {
                                            case PanelResultCode.OVER_MAX_NUMBER:
                                                itemMessage = $"The maximum number of {this._model.MaxOneTouchKeys} One Touch Keys has been reached.";
                                                itemStatus = OperationStatusInfo.OptionsStatus_abMaxOneTouchKeyReach;
                                                break;
                                            case PanelResultCode.ALREADY_EXIST:
                                                itemMessage = $"Error adding One Touch Key. Number {errorInfo.information.id} already used.";
                                                itemStatus = OperationStatusInfo.OptionsStatus_abOneTouchKeyNumberUsed;
                                                break;
                                            case PanelResultCode.DEVICE_BUSY:
                                                itemMessage = "System is busy";
                                                itemStatus = OperationStatusInfo.OptionsStatus_abSystemBusy;
                                                break;
                                            default:
                                                itemMessage = "Internal error";
                                                itemStatus = OperationStatusInfo.ErrorFrameworkInternal;
                                                break;
                                        }
                                        failedRes.SetException(new AddressBookControllerException(itemMessage, itemStatus));
                                    }
                                }
                            }
                            else
                            {
                                throw error;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError("DeviceAddressBookBRAVALIAController.SubmitCacheAddOneTouchKeys(): Exception caught:", ex);
                        Exception converted = ConvertException(ex);
                        foreach (var itemRes in groupOpResult.Results)
                        {
                            itemRes.SetException(converted);
                        }
                    }
                    OnOperationResultEvent(groupOpResult);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("DeviceAddressBookBRAVALIAController.SubmitCacheAddOneTouchKeys(): Exception caught:", ex);
                throw ConvertException(ex);
            }
            finally
            {
                this.Logout();
            }
        }

        /// <summary>
        /// Sends queued one-touch edits through update_one_touch_key in batches. Items named in
        /// error_information get the batch-level exception.
        /// </summary>
        private void SubmitCasheEditOneTouchKeys()
        {
            try
            {
                while (this._casheEditOneTouchKeys.Count > 0)
                {
                    if (this._cancel)
                    {
                        _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCacheEditOneTouchKeys(): Cancelled");
                        break;
                    }
                    GroupOperationResultDescription groupOpResult = new GroupOperationResultDescription(OperationType.EditOneTouchKey);
                    Dictionary<int, OperationResultDescription> resultsById = new Dictionary<int, OperationResultDescription>(this.maxEditOneTouchKeysAtATime);
                    try
                    {
                        List<OneTouchKeyValue> keysToEdit = new List<OneTouchKeyValue>(this.maxEditOneTouchKeysAtATime);
                        MoveFromListToListItemsWithLock(this._casheEditOneTouchKeys, keysToEdit, this.maxEditOneTouchKeysAtATime);
                        List<ONE_TOUCH_KEY_ENTRY> entries = new List<ONE_TOUCH_KEY_ENTRY>();
                        foreach (var oneTouchKey in keysToEdit)
                        {
                            ONE_TOUCH_KEY_ENTRY entry = GetOneTouchKeyEntryFromValue(oneTouchKey);
                            entries.Add(entry);
                            OperationResultDescription itemRes = new OperationResultDescription(oneTouchKey.Id, oneTouchKey.DisplayName, OperationResult.OK, string.Empty);
                            groupOpResult.Results.Add(itemRes);
                            resultsById.Add(oneTouchKey.Id, itemRes);
                        }

                        this._oneTouchService.UserToken = this.Relogin(ServiceKind.PanelService);
                        var res = this._oneTouchService.update_one_touch_key(entries.ToArray());
                        _logger.LogTrace($"DeviceAddressBookBRAVALIAController.SubmitCacheEditOneTouchKeys(): res.result = {res.result}");
                        if (res.result != PanelResultCode.OK)
                        {
                            string message;
                            OperationStatusInfo status;
                            if (res.result == PanelResultCode.DEVICE_BUSY)
                            {
                                message = "System is busy";
                                status = OperationStatusInfo.OptionsStatus_abSystemBusy;
                            }
                            else
                            {
                                message = "Internal error";
                                status = OperationStatusInfo.ErrorFrameworkInternal;
                            }
                            Exception error = new AddressBookControllerException(message, status);
                            if (res.error_information != null && res.error_information.Length != 0)
                            {
                                foreach (var errorInfo in res.error_information)
                                {
                                    if (resultsById.TryGetValue(errorInfo.information.id, out OperationResultDescription failedRes))
                                    {
                                        failedRes.SetException(error);
                                    }
                                }
                            }
                            else
                            {
                                throw error;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError($"DeviceAddressBookBRAVALIAController.SubmitCacheEditOneTouchKeys(): Exception caught: {ex}");
                        Exception converted = ConvertException(ex);
                        foreach (var itemRes in groupOpResult.Results)
                        {
                            itemRes.SetException(converted);
                        }
                    }
                    OnOperationResultEvent(groupOpResult);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError($"DeviceAddressBookBRAVALIAController.SubmitCacheEditOneTouchKeys(): Exception caught: {ex}");
                throw ConvertException(ex);
            }
            finally
            {
                this.Logout();
            }
        }

        /// <summary>
        /// Sends queued key ids to delete_one_touch_key in batches, matching errors back by id.
        /// </summary>
        private void SubmitCasheRemoveOneTouchKeys()
        {
            try
            {
                while (this._casheRemoveOneTouchKeys.Count > 0)
                {
                    if (this._cancel)
                    {
                        _logger.LogTrace("DeviceAddressBookBRAVALIAController.SubmitCacheRemoveOneTouchKeys(): Cancelled");
                        break;
                    }
                    GroupOperationResultDescription groupOpResult = new GroupOperationResultDescription(OperationType.DeleteOneTouchKey);
                    Dictionary<int, OperationResultDescription> resultsById = new Dictionary<int, OperationResultDescription>(this.maxRemoveOneTouchKeysAtATime);
                    try
                    {
                        List<int> idsToRemove = new List<int>(this.maxRemoveOneTouchKeysAtATime);
                        MoveFromListToListItemsWithLock(this._casheRemoveOneTouchKeys, idsToRemove, this.maxRemoveOneTouchKeysAtATime);
                        foreach (int id in idsToRemove)
                        {
                            OperationResultDescription itemRes = new OperationResultDescription(id, OperationResult.OK, string.Empty);
                            groupOpResult.Results.Add(itemRes);
                            resultsById.Add(id, itemRes);
                        }

                        this._oneTouchService.UserToken = this.Relogin(ServiceKind.PanelService);
                        var res = this._oneTouchService.delete_one_touch_key(idsToRemove.ToArray());
                        _logger.LogTrace($"DeviceAddressBookBRAVALIAController.SubmitCacheRemoveOneTouchKeys(): res.result = {res.result}");
                        if (res.result != PanelResultCode.OK)
                        {
                            string message;
                            OperationStatusInfo status;
                            if (res.result == PanelResultCode.DEVICE_BUSY)
                            {
                                message = "System is busy";
                                status = OperationStatusInfo.OptionsStatus_abSystemBusy;
                            }
                            else
                            {
                                message = "Internal error";
                                status = OperationStatusInfo.ErrorFrameworkInternal;
                            }
                            Exception error = new AddressBookControllerException(message, status);
                            if (res.error_information != null && res.error_information.Length != 0)
                            {
                                foreach (var errorInfo in res.error_information)
                                {
                                    if (resultsById.TryGetValue(errorInfo.information.id, out OperationResultDescription failedRes))
                                    {
                                        failedRes.SetException(error);
                                    }
                                }
                            }
                            else
                            {
                                throw error;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError($"DeviceAddressBookBRAVALIAController.SubmitCacheRemoveOneTouchKeys(): Exception caught:{ex}");
                        Exception converted = ConvertException(ex);
                        foreach (var itemRes in groupOpResult.Results)
                        {
                            itemRes.SetException(converted);
                        }
                    }
                    OnOperationResultEvent(groupOpResult);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError($"DeviceAddressBookBRAVALIAController.SubmitCacheRemoveOneTouchKeys(): Exception caught: {ex}");
                throw ConvertException(ex);
            }
            finally
            {
                this.Logout();
            }
        }

        /// <summary>
        /// Builds a panel entry from a key value. AddressId 0 or below is rejected with an internal
        /// error, and so are fax or i-fax types the device lacks. A Group key leaves address_type
        /// unspecified; any other type sets it through GetOneTouchAddressEntry.
        /// </summary>
        private ONE_TOUCH_KEY_ENTRY GetOneTouchKeyEntryFromValue(OneTouchKeyValue oneTouchKey)
        {
            ONE_TOUCH_KEY_ENTRY entry = new ONE_TOUCH_KEY_ENTRY();
            entry.address = new ONE_TOUCH_KEY_ADDRESS_ENTRY();
            if (oneTouchKey.AddressId <= 0)
            {
                _logger.LogWarning("DeviceAddressBookBRAVALIAController.GetOneTouchKeyEntryFromValue(): Incerrect address id (oneTouchKey.AddressId <= 0)");
                throw new AddressBookControllerException("Internal error", OperationStatusInfo.ErrorFrameworkInternal);
            }
            if (!this.isFaxSupported && oneTouchKey.AddressType == OneTouchAddressType.Fax)
            {
                _logger.LogWarning("DeviceAddressBookBRAVALIAController.GetOneTouchKeyEntryFromValue(): destination device does not support Fax");
                throw new AddressBookControllerException("FAX is not supported", OperationStatusInfo.OptionsStatus_abFaxNotSupported);
            }
            if (!this.isIFaxSupported && oneTouchKey.AddressType == OneTouchAddressType.IFax)
            {
                _logger.LogWarning("DeviceAddressBookBRAVALIAController.GetOneTouchKeyEntryFromValue(): destination device does not support IFax");
                throw new AddressBookControllerException("Internet FAX is not supported", OperationStatusInfo.OptionsStatus_abIFaxNotSupported);
            }
            entry.address.address_id = oneTouchKey.AddressId;
            // Unspecified is the default, and it is how the device tells a group destination
            // apart.
            entry.address.address_typeSpecified = false;
            if (oneTouchKey.AddressType != OneTouchAddressType.Group)
            {
                entry.address.address_type = GetOneTouchAddressEntry(oneTouchKey.AddressType);
                entry.address.address_typeSpecified = true;
            }
            entry.idSpecified = true;
            entry.id = oneTouchKey.Id;
            entry.name = oneTouchKey.DisplayName;
            return entry;
        }

        /// <summary>
        /// Reverse conversion: an unspecified address type reads as Group, and a null name reads as
        /// empty.
        /// </summary>
        private OneTouchKeyValue ReadOneTouchKeyEntryToValue(ONE_TOUCH_KEY_ENTRY entry)
        {
            return new OneTouchKeyValue
            {
                Id = entry.id,
                DisplayName = entry.name ?? string.Empty,
                AddressType = entry.address.address_typeSpecified ? ReadOneTouchAddressEntryType(entry.address.address_type) : OneTouchAddressType.Group,
                AddressId = entry.address.address_id
            };
        }

        /// <summary>
        /// EMAIL, FAX, FTP and IFAX map directly; SMB and any other value read as Smb.
        /// </summary>
        private OneTouchAddressType ReadOneTouchAddressEntryType(PanelAddressType addressType)
        {
            switch (addressType)
            {
                case PanelAddressType.EMAIL:
                    return OneTouchAddressType.Email;
                case PanelAddressType.FAX:
                    return OneTouchAddressType.Fax;
                case PanelAddressType.FTP:
                    return OneTouchAddressType.Ftp;
                case PanelAddressType.IFAX:
                    return OneTouchAddressType.IFax;
                default:
                    return OneTouchAddressType.Smb;
            }
        }

        /// <summary>
        /// Inverse mapping: Smb, Group and any other value give SMB, so callers handle Group
        /// separately.
        /// </summary>
        private PanelAddressType GetOneTouchAddressEntry(OneTouchAddressType addressType)
        {
            switch (addressType)
            {
                case OneTouchAddressType.Email:
                    return PanelAddressType.EMAIL;
                case OneTouchAddressType.Fax:
                    return PanelAddressType.FAX;
                case OneTouchAddressType.Ftp:
                    return PanelAddressType.FTP;
                case OneTouchAddressType.IFax:
                    return PanelAddressType.IFAX;
                default:
                    return PanelAddressType.SMB;
            }
        }

        /// <summary>
        /// Selects which device property IsAdministratorsOnly reads when Login opens a session.
        /// AddressBookService covers contacts and groups, and PanelService covers one-touch keys.
        /// </summary>
        private enum ServiceKind
        {
            AddressBookService = 1,
            PanelService = 2,
        }
    }
}
