namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA
{
    using VELRITIX.AccessDevice.AddressBookController.BRAVALIA;
    using VELRITIX.AccessDevice.AddressBookController.Operators;
    using VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions;
    using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling;
    using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling.KmModel;
    using VELRITIX.AccessDevice.DeviceController;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;
    using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
    using VELRITIX.AccessDevice.DeviceController.LoginController;
    using VELRITIX.Utility.DomainModel.AddressBookIndividual;
    using VELRITIX.Utility.DomainModel.TaskManager.Enum;
    using Microsoft.Extensions.Logging;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using SENDING_SIZE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual.SENDING_SIZE_TYPE;
    using ModelHandler = VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling.ModelHandler;
    using BaseAddrBookIndvCtrError = VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions.IndvAddressBookControllerException;

    /// <summary>
    /// Individual Address Book Controller class with logic specific to BRAVALIA based devices
    /// </summary>
    public partial class IndvAddressBookBRAVALIAController : IAddressBookIndividualController
    {
        #region Fields
        /// <summary>
        /// Wait for a sec
        /// </summary>
        protected const int waitForAWhileConst = 1000;

        /// <summary>
        /// Default Timeout
        /// </summary>
        protected const int minTimeOut = 30000;

        /// <summary>
        /// Defaults to false; the shown constructor does not change it.
        /// </summary>
        protected bool isKeisyouSupported = false;

        /// <summary>
        /// Defaults to false; the shown constructor does not change it.
        /// </summary>
        protected bool isIFaxSupported = false;

        /// <summary>
        /// Defaults to false; the shown constructor does not change it.
        /// </summary>
        protected bool isFaxSupported = false;

        /// <summary>
        /// Is fax Encription Visible
        /// </summary>
        protected bool isFaxEncriptionVisible = true;

        /// <summary>
        /// Defaults to false; the shown constructor does not change it.
        /// </summary>
        protected bool isFaxInstalled = false;

        /// <summary>
        /// Defaults to false; the shown constructor does not change it.
        /// </summary>
        protected bool isSmimeCertificateSupported = false;

        /// <summary>
        /// Mapping from the device sending size to the i-fax paper size
        /// </summary>
        public static Dictionary<SENDING_SIZE_TYPE, IndvPersonalAddressValue.IFaxPaperSize> dicSize1;

        /// <summary>
        /// Mapping from the i-fax paper size to the device sending size
        /// </summary>
        public static Dictionary<IndvPersonalAddressValue.IFaxPaperSize, SENDING_SIZE_TYPE> dicSize2;

        /// <summary>
        /// The parameter hash table (name-value-pair)
        /// </summary>
        private readonly Hashtable parameters;

        /// <summary>
        /// Available Contact Index with Only Name
        /// </summary>
        private System.Collections.Generic.List<int> localWithOnlyNameIndex = new System.Collections.Generic.List<int>();

        /// <summary>
        /// The address book individual service
        /// </summary>
        private readonly AddressBookIndividualService indvAddressBookService = new AddressBookIndividualService();

        /// <summary>
        /// Authentication token
        /// </summary>
        private USERTOKEN_ENTRY token;

        /// <summary>
        /// The BRAVALIA model
        /// </summary>
        private readonly AddressBookIndividualModel kmAddressBookMod;

        /// <summary>
        /// The adaptor params
        /// </summary>
        private readonly AdaptorParams adaptorParams;

        /// <summary>
        /// The Soap adaptor Params
        /// </summary>
        private readonly SoapParams adaptorSoapParams;

        /// <summary>
        /// Stored for the lifetime of the instance and assigned only in the constructor.
        /// </summary>
        private readonly string basedModelName;

        /// <summary>
        /// User list service
        /// </summary>
        private IUserListService userListService;

        /// <summary>
        /// User List Controller
        /// </summary>
        IAddressBookIndividualController userListController;

        /// <summary>
        /// Operation result event handlers
        /// </summary>
        private OperationResultDelegate onOperationResult;

        /// <summary>
        /// Uses the type's default value until something assigns it.
        /// </summary>
        private bool lDataChanged;

        /// <summary>
        /// Starts at zero.
        /// </summary>
        private int addAttemptCnt;

        /// <summary>
        /// Starts at zero.
        /// </summary>
        private int delAttemptCnt;

        /// <summary>
        /// Starts at zero.
        /// </summary>
        private int softResetPushCnt;

        /// <summary>
        /// Login controller
        /// </summary>
        private ILoginController vpLoginCtrl;

        /// <summary>
        /// Created in the constructor before Login runs; Login depends on it being set.
        /// </summary>
        private ILoginController loginController;

        /// <summary>
        /// To check the data has been changed or not
        /// </summary>
        private bool isChanged = false;

        /// <summary>
        /// Certificate information list
        /// </summary>
        private static CERTIFICATE_INFORMATION_ENTRY[] listCertInfo;

        /// <summary>
        /// Not assigned by the shown constructor.
        /// </summary>
        private SecurityOp securityOperator;

        /// <summary>
        /// Not assigned by the shown constructor.
        /// </summary>
        private AddrBookOp addressBookOperator;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool isUserAuthenticated;

        /// <summary>
        /// Starts as null.
        /// </summary>
        private string applyPublicKeyErrors;

        List<PERSONAL_ADDRESS_ENTRY> destinationListDestInvalid = new List<PERSONAL_ADDRESS_ENTRY>();

        List<GROUP_ADDRESS_ENTRY> destinationListGroupInvalid = new List<GROUP_ADDRESS_ENTRY>();

        List<Utility.DomainModel.AddressBookIndividual.IndvAddressValue> destinationListDestValid = new System.Collections.Generic.List<Utility.DomainModel.AddressBookIndividual.IndvAddressValue>();

        List<IndvPersonalAddressValue> destinationListDestValidPersonal = new List<IndvPersonalAddressValue>();

        List<IndvGroupAddressValue> destinationListDestValidGroup = new List<IndvGroupAddressValue>();

        List<Utility.DomainModel.AddressBookIndividual.IndvAddressValue> destinationGetListDestValid = new List<Utility.DomainModel.AddressBookIndividual.IndvAddressValue>();

        List<IndvPersonalAddressValue> destinationGetListDestValidPersonal = new List<IndvPersonalAddressValue>();

        List<IndvGroupAddressValue> destinationGetListDestValidGroup = new List<IndvGroupAddressValue>();

        private List<int> personalListAvailableInList = new List<int>();

        private List<int> groupListAvailableInList = new List<int>();

        private List<int> faxOptionlistAvailableInList = new List<int>();

        private Dictionary<int, List<IndvPersonalAddressValue>> personalIndexWiseDestinations = new Dictionary<int, List<IndvPersonalAddressValue>>();

        private Dictionary<int, List<IndvGroupAddressValue>> groupIndexWiseDestinations = new Dictionary<int, List<IndvGroupAddressValue>>();

        /// <summary>
        /// Starts as an empty array rather than null, so it can be enumerated before any read.
        /// </summary>
        private INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[] addressBookResult = new INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[0];

        /// <summary>
        /// Starts empty for each instance.
        /// </summary>
        Dictionary<int, PERSONAL_ADDRESS_ENTRY[]> allIndividualData = new Dictionary<int, PERSONAL_ADDRESS_ENTRY[]>();

        /// <summary>
        /// Starts empty for each instance.
        /// </summary>
        Dictionary<int, GROUP_ADDRESS_ENTRY[]> allGroupData = new Dictionary<int, GROUP_ADDRESS_ENTRY[]>();

        private List<PERSONAL_ADDRESS_ENTRY> allIndividualDetailsDest = new System.Collections.Generic.List<PERSONAL_ADDRESS_ENTRY>();

        private List<GROUP_ADDRESS_ENTRY> allGroupDetailsDest = new System.Collections.Generic.List<GROUP_ADDRESS_ENTRY>();

        private readonly List<INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY> validaddressBookResult = new List<INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY>();

        private readonly List<PERSONAL_ADDRESS_ENTRY> validaddressBookResultPersonalDest = new List<PERSONAL_ADDRESS_ENTRY>();

        private readonly List<GROUP_ADDRESS_ENTRY> validaddressBookResultGroup = new List<GROUP_ADDRESS_ENTRY>();

        /// <summary>
        /// Has errors list index wise
        /// </summary>
        private Dictionary<int, List<int>> destinationListResult = new Dictionary<int, List<int>>();

        /// <summary>
        /// Starts empty for each instance.
        /// </summary>
        private List<int> failIndexes = new List<int>();

        /// <summary>
        /// The sub-operation results.
        /// </summary>
        private readonly List<SubOperation> subOperationResult = new System.Collections.Generic.List<SubOperation>();

        /// <summary>
        /// Gets or sets the max add groups allowed at a time i.e. in one web method call.
        /// </summary>
        protected int maxAddGroupsAtATime = 10;

        /// <summary>
        /// Gets or sets the max add contacts allowed at a time i.e. in one web method call.
        /// </summary>
        protected int maxAddContactsAtATime = 10;

        /// <summary>
        /// Gets or sets the max edit groups allowed at a time i.e. in one web method call.
        /// </summary>
        protected int maxEditGroupsAtATime = 10;

        /// <summary>
        /// Gets or sets the max edit contacts allowed at a time i.e. in one web method call.
        /// </summary>
        protected int maxEditContactsAtATime = 10;

        /// <summary>
        /// Gets or sets the max remove groups allowed at a time i.e. in one web method call.
        /// </summary>
        protected int maxRemoveGroupsAtATime = 10;

        /// <summary>
        /// Gets or sets the max remove contacts allowed at a time i.e. in one web method call.
        /// </summary>
        protected int maxRemoveContactsAtATime = 10;

        /// <summary>
        /// Gets or sets the max read contacts allowed at a time i.e. in one web method call.
        /// </summary>
        protected int maxReadContactsAtATime = 10;

        /// <summary>
        /// Gets or sets the max read groups allowed at a time i.e. in one web method call.
        /// </summary>
        protected int maxReadGroupsAtATime = 10;

        /// <summary>
        /// Whether to apply contact wise
        /// </summary>
        private bool isContactWise = true;

        /// <summary>
        /// The max add individual address allowed at a time i.e. in one web method call.
        /// </summary>
        protected int maxAddIndvAtATime = 10;

        /// <summary>
        /// The maximum remove individual address allowed at a time i.e. in one web method call.
        /// </summary>
        protected int maxRemoveIndvAtATime = 10;

        /// <summary>
        /// Apply np limit to destinations
        /// </summary>
        private bool applyLimitToDestinations = true;

        /// <summary>
        /// One Touch Key Index Wise Destinations
        /// </summary>
        private System.Collections.Generic.Dictionary<int, ONE_TOUCH_KEY_ENTRY[]> oneTouchIndexWiseDestinations = new System.Collections.Generic.Dictionary<int, ONE_TOUCH_KEY_ENTRY[]>();

        /// <summary>
        /// One Touch Key list
        /// </summary>
        private System.Collections.Generic.List<ONE_TOUCH_KEY_ENTRY> oneTouchKeyGetList = new System.Collections.Generic.List<ONE_TOUCH_KEY_ENTRY>();

        /// <summary>
        /// One Touch Key Destination List
        /// </summary>
        private readonly List<IndvOneTouchKeyValue> oneTouchGetListDest = new List<IndvOneTouchKeyValue>();

        /// <summary>
        /// One Touch Key Index Wise Destinations
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<IndvOneTouchKeyValue>> oneTouchGetListDestIndexWise = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<IndvOneTouchKeyValue>>();

        /// <summary>
        /// One Touch Key Fail List
        /// </summary>
        private readonly List<IndvOneTouchKeyValue> oneTouchGetListDestFail = new List<IndvOneTouchKeyValue>();

        /// <summary>
        /// One Touch Key valid list
        /// </summary>
        private readonly System.Collections.Generic.List<ONE_TOUCH_KEY_ENTRY> oneTouchGetListValid = new List<ONE_TOUCH_KEY_ENTRY>();

        /// <summary>
        /// One touch service
        /// </summary>
        private readonly PanelSettingService oneTouchService = new PanelSettingService();

        /// <summary>
        /// These four one-touch batch defaults of 3 are replaced in the constructor by the model's
        /// values.
        /// </summary>
        private int addOneTouchKeyAtaTimeCount = 3;

        /// <summary>
        /// Overwritten in the constructor from the model's EditOneTouchKeys.
        /// </summary>
        private int editOneTouchKeyAtaTime = 3;

        /// <summary>
        /// Overwritten in the constructor from the model's ReadOneTouchKeys.
        /// </summary>
        private int readOneTouchKeyAtaTime = 3;

        /// <summary>
        /// Overwritten in the constructor from the model's DelOneTouchKeys.
        /// </summary>
        private int delOneTouchKeyAtaTime = 3;

        #endregion
        #region Public Members
        /// <summary>
        /// Initializes a new instance of the <see cref="IndvAddressBookBRAVALIAController"/> class.
        /// </summary>
        /// <param name="parameters">The parameters to be used for AddressBook Controller instance creation.</param>
        /// <param name="basedModelName">Name of the based model for which Controller has to be created.</param>
        /// <param name="adaptorParamss">The adaptor parameters.</param>
        /// <exception cref="IndvAddressBookAuthenticationException"> will thrown if Authetication Failed</exception>
        /// <exception cref="IndvAddressBookInProgressException"> will thrown if in progress other process</exception>
        public IndvAddressBookBRAVALIAController(Hashtable parameters, string basedModelName, string[] credentials, AdaptorParams adaptorParamss)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.IndvAddressBookBRAVALIAController(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.IndvAddressBookBRAVALIAController(): basedModelName = {0}", basedModelName);

            // Build an instance of Adaptor with the named model.
            this.parameters = parameters;
            // adaptorParamss is dereferenced here with no null check, so a null argument ends
            // construction with a NullReferenceException.
            this.adaptorSoapParams = adaptorParamss.AdaptorSoapParams;
            this.adaptorParams = adaptorParamss;
            this.basedModelName = basedModelName;
            ModelHandler modelSettings = ModelHandler.GetModelHandler();
            this.kmAddressBookMod = modelSettings.GetAddressBookIndividualModelGroupHandler().GetDABModel(basedModelName);

            DeviceAddressBookBRAVALIAController groupAddressBookBRAVALIAController = new DeviceAddressBookBRAVALIAController(
                parameters, basedModelName, credentials, adaptorParamss);

            // The group controller built just above is used only for this support check. A false
            // result means the model is unsupported and construction stops before any login is
            // tried.
            if (!this.InitialLoad(groupAddressBookBRAVALIAController))
            {
                Logger.LogWarning("IndvAddressBookBRAVALIAController.DeviceAddressBookBRAVALIAController(): Cannot find model '{0}', possible this model is not support AddressBook", basedModelName);
                throw new BaseAddrBookIndvCtrError("ab_unsupported_device" + basedModelName, OperationStatusInfo.UNSUPPORTED);
            }

            // These two null checks come after InitialLoad, so a model unknown to the individual
            // handler is still rejected even if the group controller accepted it.
            if (this.kmAddressBookMod == null)
            {
                Logger.LogWarning("IndvAddressBookBRAVALIAController.IndvAddressBookBRAVALIAController(): Cannot find model '{0}', possible this model is not support AddressBook", basedModelName);
                throw new BaseAddrBookIndvCtrError("ab_unsupported_device" + basedModelName, OperationStatusInfo.UNSUPPORTED);
            }

            // A model entry without BRAVALIA settings cannot supply the batch limits read below, so
            // it is rejected as unsupported.
            if (this.kmAddressBookMod.BravaliaModel == null)
            {
                Logger.LogWarning("IndvAddressBookBRAVALIAController.IndvAddressBookBRAVALIAController(): '{0}' model is not support AddressBook in BRAVALIA", basedModelName);
                throw new BaseAddrBookIndvCtrError("ab_unsupported_device" + basedModelName, OperationStatusInfo.UNSUPPORTED);
            }

            // Create login controller object
            this.loginController = LoginController.GetLoginController(adaptorParamss, this.kmAddressBookMod.BasedModelName, string.Empty);

            // The per-call batch sizes from the model replace the default field values of 10 (and
            // 3 for one-touch keys). Every later batched web call is sized by these values.
            this.maxReadContactsAtATime = this.kmAddressBookMod.BravaliaModel.ReadContacts;
            this.maxReadGroupsAtATime = this.kmAddressBookMod.BravaliaModel.ReadGroups;
            this.maxAddContactsAtATime = this.kmAddressBookMod.BravaliaModel.AddContacts;
            this.maxAddGroupsAtATime = this.kmAddressBookMod.BravaliaModel.AddGroups;
            this.maxEditContactsAtATime = this.kmAddressBookMod.BravaliaModel.EditContacts;
            this.maxEditGroupsAtATime = this.kmAddressBookMod.BravaliaModel.EditGroups;
            this.maxRemoveContactsAtATime = this.kmAddressBookMod.BravaliaModel.DelContacts;
            this.maxRemoveGroupsAtATime = this.kmAddressBookMod.BravaliaModel.DelGroups;

            // One Touch

            this.addOneTouchKeyAtaTimeCount = this.kmAddressBookMod.BravaliaModel.AddOneTouchKeys;
            this.editOneTouchKeyAtaTime = this.kmAddressBookMod.BravaliaModel.EditOneTouchKeys;
            this.readOneTouchKeyAtaTime = this.kmAddressBookMod.BravaliaModel.ReadOneTouchKeys;
            this.delOneTouchKeyAtaTime = this.kmAddressBookMod.BravaliaModel.DelOneTouchKeys;

            // This replaces the instance created by the field initializer, so the URL and timeout
            // below are always applied to this fresh instance.
            this.indvAddressBookService = new AddressBookIndividualService();
            this.indvAddressBookService.Url = this.indvAddressBookService.Url.Replace
                ("http://127.0.0.1:9090", this.adaptorSoapParams.Uri);
            this.indvAddressBookService.Timeout = this.adaptorSoapParams.SoapTimeout;
            // Timeouts below minTimeOut are raised to it, so the effective floor is 30000 ms. For
            // example, a SoapTimeout of 10000 becomes 30000, while 45000 is kept as is.
            if (this.indvAddressBookService.Timeout < minTimeOut)
            {
                this.indvAddressBookService.Timeout = minTimeOut;
            }

            Logger.LogDebug("IndvAddressBookBRAVALIAController.IndvAddressBookBRAVALIAController(): Initialization oneTouchService");

            // The one-touch service gets the same placeholder-to-device URI rewrite as the address
            // book service, so both talk to the same device.
            this.oneTouchService.Url = this.oneTouchService.Url.Replace
                ("http://127.0.0.1:9090", this.adaptorSoapParams.Uri);

            Logger.LogInformation("IndvAddressBookBRAVALIAController.IndvAddressBookBRAVALIAController(): oneTouchService.Url = '{0}'", this.oneTouchService.Url);

            this.oneTouchService.Timeout = this.adaptorSoapParams.SoapTimeout;
            // Same 30000 ms floor as the address book service, applied separately because each
            // service has its own Timeout.
            if (this.oneTouchService.Timeout < minTimeOut)
            {
                this.oneTouchService.Timeout = minTimeOut;
            }

            Logger.LogInformation("IndvAddressBookBRAVALIAController.IndvAddressBookBRAVALIAController(): Initialization oneTouchService completed");

            // Login has to run last. It needs loginController and kmAddressBookMod set above, and
            // a failed login throws from the constructor, so no half-logged-in instance is ever
            // returned.
            this.Login(LoginService.INDIVIDUAL_ADDRESS_BOOK);

            this.SendServiceStartLogSOAP();
        }

        /// <summary>
        /// Event delegate for operation result
        /// </summary>
        public event OperationResultDelegate OnOperationResult
        {
            // The explicit accessors route subscriptions to the private onOperationResult
            // delegate. Both accessors use plain += and -= with no locking.
            add
            {
                this.onOperationResult += value;
            }

            remove
            {
                this.onOperationResult -= value;
            }
        }

        /// <summary>
        /// The isChanged field backs this property, and isChanged starts as false.
        /// </summary>
        public bool isDataChanged { get => this.isChanged; set => this.isChanged = value; }

        /// <summary>
        /// Gets the list of results including error and successful attempts for the current Controller operation.
        /// </summary>
        /// <value>The current Controller operation results.</value>
        public IList<SubOperation> Results
        {
            get
            {
                // The live list is returned rather than a copy, so callers see, and can change,
                // later sub-operation results.
                return this.subOperationResult;
            }
        }
        #endregion

        /// <summary>
        /// Gets the logger.
        /// </summary>
        private static ILogger<IndvAddressBookBRAVALIAController> Logger => lazyLogger.Value;

        /// <summary>
        /// Gets a controller for the device specified by the given snmpParams.
        /// </summary>
        /// <param name="snmpParams">The credentials used to lookup the controller.</param>
        /// <returns>
        /// A Controller that implements the addressBook controller operations.
        /// </returns>
        public static IAddressBookIndividualController GetController(SnmpParams snmpParams, string basedModelName, string[] credentials, AdaptorParams adaptorParamss)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetController(): Started");

            // GetController validates its inputs before anything contacts the device: snmpParams
            // must be non-null, the model name non-empty, and credentials exactly two entries.
            if (snmpParams == null)
            {
                throw new ArgumentNullException("snmpParams");
            }

            // An empty or null model name is reported as unsupported, with the SNMP address
            // appended to the message key.
            if (basedModelName == null || basedModelName.Equals(string.Empty))
            {
                throw new BaseAddrBookIndvCtrError("ab_cannot_get_model" + snmpParams.Address, OperationStatusInfo.UNSUPPORTED);
            }

            // Exactly two credential entries are required; any other count, or null, is rejected
            // before a controller is built.
            if (credentials == null || credentials.Length != 2)
            {
                throw new Exception("ab_illegal_credentials");
            }

            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetController(): Model name {0}", basedModelName);

            // The SNMP parameters are passed to the constructor as a Hashtable; construction then
            // performs the support checks and the login.
            return new IndvAddressBookBRAVALIAController(snmpParams.ToHashtable(), basedModelName, credentials, adaptorParamss);
        }

        #region Protected Methods

        /// <summary>
        /// Performs login to the device.
        /// </summary>
        private USERTOKEN_ENTRY Login(LoginService service)
        {
            // The token is cached for the controller's lifetime. Once a login succeeds, later
            // calls reuse it without contacting the device again.
            if (this.token != null)
            {
                return this.token;
            }

            try
            {
                var isContains = false;

                // A failure to read the edit restriction is only logged. Login then goes ahead as
                // if the restriction were off (isContains stays false).
                try
                {
                    isContains = this.IsAdministratorsOnly(service);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, "Login(): Local authentication identification error");
                }

                // The restriction flag is passed so the login controller can act on an
                // administrators-only setting.
                var loginResult = this.loginController.Login(isContains);

                switch (loginResult.ResultCode)
                {
                    case LoginResult.LoginResultCodeType.Success:
                        // The token is stored only on SUCESS; every other result code throws.
                        this.token = loginResult.UserToken;
                        return this.token;
                    case LoginResult.LoginResultCodeType.InternalError:
                        throw new IndvAddressBookControllerException("Internal error", OperationStatusInfo.LOGIN_SUCESS_INTERNAL_ERROR);

                    case LoginResult.LoginResultCodeType.InvalidPasswordError:
                        throw new IndvAddressBookControllerException("Invalid Password Error", OperationStatusInfo.LOGIN_SUCESS_INVALID_PASSWORD);

                    case LoginResult.LoginResultCodeType.InvalidPasswordOrUserError:
                        throw new IndvAddressBookControllerException("Invalid Password Or User Error", OperationStatusInfo.LOGIN_SUCESS_INVALID_PASSWORD_OR_USER_ID);

                    case LoginResult.LoginResultCodeType.InvalidUserIdError:
                        throw new IndvAddressBookControllerException("Invalid User Id Error", OperationStatusInfo.LOGIN_SUCESS_INVALID_USERID);

                    case LoginResult.LoginResultCodeType.PasswordPolicyError:
                        throw new IndvAddressBookControllerException("Password Policy Error", OperationStatusInfo.LOGIN_SUCESS_PASSWORD_POLICY_ERROR);

                    case LoginResult.LoginResultCodeType.AuthenticationError:
                        throw new IndvAddressBookAuthenticationException(
                            @"Authentication failed. Verify the User list user name and password in Communication Settings and try again.", OperationStatusInfo.AUTHENTICATION_FAILED);

                    case LoginResult.LoginResultCodeType.AccountLockoutError:
                        throw new IndvAddressBookControllerException("Account Lockout Error", OperationStatusInfo.LOGIN_SUCESS_ACCOUNT_LOCKOUT_ERROR);

                    case LoginResult.LoginResultCodeType.DeepSleepNowError:
                        throw new IndvAddressBookControllerException("Deep Sleep Now Error", OperationStatusInfo.LOGIN_SUCESS_DEEP_SLEEP_NOW_ERROR);

                    case LoginResult.LoginResultCodeType.DomainNameError:
                        throw new IndvAddressBookControllerException("Domain Name Error", OperationStatusInfo.LOGIN_SUCESS_DOMAIN_NAME_ERROR);

                    case LoginResult.LoginResultCodeType.InvalidAuthenticationTypeError:
                        throw new IndvAddressBookControllerException("Invalid Authentication Type Error", OperationStatusInfo.LOGIN_SUCESS_INVALID_AUTHTEN_TYPE_ERROR);

                    case LoginResult.LoginResultCodeType.InvalidTokenError:
                        throw new IndvAddressBookControllerException("Invalid Token Error", OperationStatusInfo.LOGIN_SUCESS_INVALID_TOKEN_ERROR);

                    case LoginResult.LoginResultCodeType.KerberosSkewError:
                        throw new IndvAddressBookControllerException("Kerberos Skew Error", OperationStatusInfo.LOGIN_SUCESS_KERBEROS_SKEW_ERROR);

                    case LoginResult.LoginResultCodeType.NotSupportedError:
                        throw new IndvAddressBookControllerException("Not Supported Error", OperationStatusInfo.LOGIN_SUCESS_NOT_SUPPORTED_ERROR);

                    case LoginResult.LoginResultCodeType.OutOfLoginSessionError:
                        throw new IndvAddressBookControllerException("Out Of Login Session Error", OperationStatusInfo.LOGIN_SUCESS_OUT_OF_LOGIN_SESSION_ERROR);

                    case LoginResult.LoginResultCodeType.PasswordExpiredError:
                        throw new IndvAddressBookControllerException("Password Expired Error", OperationStatusInfo.LOGIN_SUCESS_PASSWORD_EXPIRED_ERROR);

                    // Result codes not listed above clear the token and throw a plain Exception,
                    // which the catch below turns into an authentication exception.
                    default:
                        this.token = null;
                        throw new Exception("Unknown error");
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("IndvAddressBookBRAVALIAController.Login(): Exception caught:", ex);
                this.token = null;
                // Controller exceptions keep their specific OperationStatusInfo. Any other
                // exception keeps only its message and is rewrapped as an authentication
                // exception.
                if (ex is IndvAddressBookControllerException)
                {
                    throw this.ConvertException(ex);
                }

                throw this.ConvertException(new IndvAddressBookAuthenticationException(ex.Message));
            }
        }

        /// <summary>
        /// Is Administrator Only enabled at device
        /// </summary>
        /// <returns>true if Administrator Only enabled</returns>
        bool IsAdministratorsOnly(LoginService service)
        {
            // A device controller for the same based model and adaptor parameters is used to read
            // the restriction property.
            var controller = DeviceController.GetController(this.kmAddressBookMod.BasedModelName, this.adaptorParams);
            int id;
            // Each login service maps to its own property id. Any other service throws, and Login
            // catches that and falls back to false.
            switch (service)
            {
                case LoginService.ONE_TOUCH_KEY:
                    id = 31312;
                    break;
                case LoginService.INDIVIDUAL_ADDRESS_BOOK:
                    id = 31311;
                    break;
                default:
                    throw new Exception("Unknown service type " + service.ToString());
            }

            var result = controller.GetProperty(id) as RequestResult;

            // A missing, failed or empty property read is treated as "not administrators only", so
            // the login still proceeds.
            if (result == null || result.isError() || string.IsNullOrEmpty(result.StringValue))
            {
                Logger.LogWarning("IsAdministratorsOnly(): Unable to get Edit Destination Restriction property for " + service.ToString());
                return false;
            }
            Logger.LogDebug($"IsAdministratorsOnly(): {service.ToString()} Edit Destination Restriction = '{result.StringValue}'");
            // Only the exact text "Administrator Only", ignoring case, enables the restriction.
            // Any other value, including partial matches, yields false.
            return result.StringValue.Equals("Administrator Only", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gets the operation code of the authentication setting.
        /// </summary>
        /// <param name="strServiceName">The string service name.</param>
        /// <returns>Returns the "off" value of the operation permit setting.</returns>
        private string GetAuthenticationOpCode(string strServiceName)
        {
            // The node path is first matching service node, then the OPERATION_PERMIT child, then
            // the child whose id matches, and finally its "off" entry. An empty node list at any
            // step throws.
            var srvListAuthAuthzSettingSrv = this.GetAuthenticationAuthorizationService(strServiceName);
            var nodeListAuthAuthzSetting = this.srvFindForNode(srvListAuthAuthzSettingSrv.Item(0).ChildNodes);
            var nodeOpPermit = this.nodeFindForValue(nodeListAuthAuthzSetting.ChildNodes);
            // The "off" entry is read by key from the packed status map, and ToString is called on
            // it.
            return this.GetMapping(nodeOpPermit.ChildNodes)["off"].ToString();
        }

        /// <summary>
        /// Gets the Authentication Authorization Service node based on service id
        /// </summary>
        /// <param name="strServiceName">service name</param>
        /// <returns>xml node list</returns>
        private System.Xml.XmlNodeList GetAuthenticationAuthorizationService(string strServiceName)
        {
            return PropertyMapXML.DocumentElement.SelectNodes("AuthenticationAuthorizationSettingService");
        }

        /// <summary>
        /// Finds the operation permit node
        /// </summary>
        /// <param name="nodeList">xml node list</param>
        /// <returns>xml note</returns>
        private System.Xml.XmlNode srvFindForNode(System.Xml.XmlNodeList nodeList)
        {
            // The search covers only the children of the first node in the list; any further nodes
            // are ignored.
            return this.GetXmlNode(nodeList.Item(0).ChildNodes, "name", "OPERATION_PERMIT");
        }

        /// <summary>
        /// Finds the value node
        /// </summary>
        /// <param name="nodeList">xml node list</param>
        /// <returns>xml node</returns>
        private System.Xml.XmlNode nodeFindForValue(System.Xml.XmlNodeList nodeList)
        {
            // The id searched for is the same one IsAdministratorsOnly uses for the individual
            // address book service.
            return this.GetXmlNode(nodeList, "id", (31311).ToString());
        }
        #endregion
    }
}
