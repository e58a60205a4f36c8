using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.AccessDevice.DeviceController.Utility;
using VELRITIX.AccessDevice.HyPASController;
using VELRITIX.AccessDevice.UserController.Exceptions;
using VELRITIX.AccessDevice.UserController.BRAVALIAUserController;
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.AccessDevice.UserController.SNMP;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.Utility.DomainModel.DeviceFunctions.AuthenticationUnit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections;
using System.Collections.Generic;
using UserControllerInternal;
using ModelHandler = VELRITIX.AccessDevice.UserController.ModelHandling.ModelHandler;

namespace VELRITIX.AccessDevice.UserController
{
    /// <summary>
    /// Base abstract class for any user controller.
    /// </summary>
    public abstract class UserController : IUserController
    {
        /// <summary>
        /// Resolved lazily so the container is only asked for the logger on first log call, not
        /// when the type is loaded.
        /// </summary>
        private static readonly Lazy<ILogger<UserController>> _lazyLogger =
                   IoC.Instance().GetLazy<ILogger<UserController>>();
        private static ILogger<UserController> _logger => _lazyLogger.Value;

        public const string AUTH_USER_UPDATED_EVENT_NAME = "AUTH_USER_UPDATED_EVENT_NAME";

        #region SMRequestsConfig
        // For testing purpose
        private static bool _testConfigMode = false;
        #endregion

        #region ModelHandling Constants

        private const string USM_VERSION = "1.1";
        private const string PROPERTY_ON = "On";

        #endregion ModelHandling Constants

        #region Constants

        protected const string DeviceClassCode = "WC1";

        #endregion Constants

        #region  Settable Properties



        /// <summary>
        /// Get and sets the device id
        /// </summary>
        protected string deviceID;


        #endregion  Settable Properties

        #region Properties

        /// <summary>
        /// Contains all information related to the device USM functions.
        /// </summary>
        protected UserModel userModel;

        /// <summary>
        /// Contains currently logged in admin user.
        /// </summary>
        protected UserValue currentLoginUser;

        /// <summary>
        /// Contains device data.
        /// </summary>
        protected AdaptorParams adaptorParams;

        /// <summary>
        /// Per instance, so each controller keeps the device controller it built for its own device.
        /// </summary>
        protected IDeviceController deviceController;

        #endregion Properties

        #region Abstract Methods
        /// <summary>
        /// Gets list of users from the device.
        /// </summary>
        /// <returns>UserListValue.</returns>
        abstract public UserListValue GetUserList();

        /// <summary>
        /// Add user(s) to the device.
        /// </summary>
        /// <returns>List of UserOperationResult.</returns>
        abstract public List<UserOperationResult> AddUsers(UserValue[] users);

        /// <summary>
        /// Add or update user(s) on the device.
        /// </summary>
        /// <returns>List of UserOperationResult.</returns>
        abstract public List<UserOperationResult> AddOrUpdateUser(UserValue[] users);

        /// <summary>
        /// Removes user from the device.
        /// </summary>
        /// <param name="user"></param>
        /// <returns>OperationStatusInfo.</returns>
        abstract public OperationStatusInfo RemoveUser(UserValue user);

        /// <summary>
        /// Modifies user info.
        /// </summary>
        /// <param name="user">User to modify.</param>
        /// <returns>OperationStatusInfo.</returns>
        abstract public OperationStatusInfo EditUser(UserValue user);

        /// <summary>
        /// Gets list of accounts from the device.
        /// </summary>
        /// <returns>List of AccountValue.</returns>
        abstract public List<AccountValue> GetAccountCodes();

        /// <summary>
        /// Removes all users from the device.
        /// </summary>
        abstract public void ClearUsers();
        #endregion

        /// <summary>
        /// Gets simple login controller object.
        /// </summary>
        /// <param name="deviceAdaptorParams"></param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">deviceAdaptorParams is a null.</exception>
        public static IUserController GetControllerForSimpleLogin(DeviceAdaptorParams deviceAdaptorParams)
        {
            return GetController(deviceAdaptorParams, true, null);
        }

        /// <summary>
        /// Gets user controller object.
        /// </summary>
        /// <param name="deviceAdaptorParams"></param>
        /// <param name="deviceId"></param>
        /// <returns>AbstractUserController.</returns>
        /// <exception cref="System.ArgumentNullException">deviceAdaptorParams is a null.</exception>
        public static IUserController GetController(DeviceAdaptorParams deviceAdaptorParams, string deviceId)
        {
            return GetController(deviceAdaptorParams, false, deviceId);
        }

        /// <summary>
        /// Simple-login controllers pass a null device id; the feature list uses the base model
        /// name and falls back to the model name only when it is null.
        /// </summary>
        private static IUserController GetController(DeviceAdaptorParams deviceAdaptorParams, bool isSimpleLoginController, string deviceId)
        {
            var userValue = new UserValue(deviceAdaptorParams.LoginUserName, deviceAdaptorParams.LoginPassword);

            var adaptorParams = new AdaptorParams(deviceAdaptorParams);
            // Must run before GetController below, which checks the system version against this
            // feature list.
            adaptorParams.AdaptorSoapParams.SetFeatureList(deviceAdaptorParams.BaseModelName ?? deviceAdaptorParams.ModelName);

            return GetController(userValue, adaptorParams,
                deviceAdaptorParams.BaseModelName, isSimpleLoginController, deviceId);
        }

        /// <summary>
        /// Gets user controller object.
        /// </summary>
        /// <param name="adminValue"></param>
        /// <param name="adaptorParams"></param>
        /// <param name="modelName"></param>
        /// <param name="isSimpleLoginController"></param>
        /// <param name="deviceId"></param>
        /// <returns>AbstractUserController.</returns>
        /// <exception cref="System.ArgumentNullException">adminValue or adaptorParams is a null.</exception>
        private static IUserController GetController(UserValue adminValue, AdaptorParams adaptorParams,
            string modelName, bool isSimpleLoginController, string deviceId)
        {
            _logger.LogDebug("UserController.GetController(): Started");
            if (adminValue == null)
            {
                throw new ArgumentNullException(nameof(adminValue));
            }

            if (adaptorParams == null)
            {
                throw new ArgumentNullException(nameof(adaptorParams));
            }

            // An empty or null base model name is rejected here even though the feature list above
            // could fall back to the model name.
            if (modelName == null || modelName.Equals(string.Empty))
            {
                throw new UserControllerException(OperationStatusInfo.INVALID_MODEL_NAME);
            }

            _logger.LogInformation("UserController.GetController(): Model name = {0}, Login={1}", modelName, adminValue.UserLogin);

            IUserController userController = null;

            // The web-service channel is used only when SOAP is enabled, test mode is off and the
            // device version supports user control; otherwise SNMP is used.
            var isSupportedFeature = adaptorParams.AdaptorSoapParams.CheckSystemVersion(SoapParams.FeatureList.UserList);

            try
            {
                if (adaptorParams.AdaptorSoapParams.IsUseSoap && !_testConfigMode && isSupportedFeature)
                {
                    _logger.LogInformation("UserController.GetController(): AdaptorParams has BRAVALIA user controller");
                    userController = BRAVALIAUserController.BRAVALIAUserController.Create(adminValue, adaptorParams,
                        modelName, isSimpleLoginController, deviceId);
                }
                else
                {
                    _logger.LogInformation("UserController.GetController(): AdaptorParams has SNMP user controller");
                    userController = SNMPUserController.Create(adminValue, adaptorParams,
                        modelName, isSimpleLoginController, deviceId);
                }
            }
            catch (DeviceControllerAuthenticationException ex)
            {
                _logger.LogError("UserController.GetController(): Exception caught: {0}", ex);
                throw;
            }
            catch (UserAuthenticationException ex)
            {
                _logger.LogError("UserController.GetController()1: Exception caught: {0}", ex);
                throw;
            }
            catch (UserControllerException ex)
            {
                _logger.LogError("UserController.GetController()2: Exception caught: {0}", ex);
                throw;
            }
            catch (DeviceControllerException ex)
            {
                _logger.LogError("UserController.GetController()2: Exception caught: {0}", ex);
                throw;
            }
            catch (Exception ex)
            {
                _logger.LogError("UserController.GetController()3: Exception caught: {0}", ex);
            }
            finally
            {
                _logger.LogDebug("UserController.GetController(): Finished");
            }
            return userController;
        }

        private static void InitializeModelHandler(UserModel userModel, IDeviceController deviceController)
        {
            // Only a non-error result for property 10321 builds the address book mapper; each
            // connector adds one state ("ON"/"OFF") and one name, so both lists always have equal
            // length.
            if (deviceController.GetProperty(10321) is RequestResult connectorTemplateResult)
            {
                var requestResult = connectorTemplateResult;
                if (!(requestResult is ErrorResult))
                {
                    var connectorsName = new ArrayList();
                    var connectorsState = new ArrayList();

                    foreach (ExtAddressBook connectors in requestResult.VectorValue)
                    {
                        if (connectors.Enable == true)
                        {
                            connectorsState.Add("ON");
                        }
                        else
                        {
                            connectorsState.Add("OFF");
                        }
                        connectorsName.Add(connectors.AddressBookName);
                    }

                    if ((connectorsState != null && connectorsName != null) && (connectorsState.Count == connectorsName.Count))
                    {
                        userModel.AddressBookMapper = new ExternalAddressBookMapper(connectorsState, connectorsName);
                    }
                }
            }

            var mPropMediaInstalled = deviceController.GetProperty(5066) as RequestResult;
            var mPropMountMediaStatus = deviceController.GetProperty(5160) as RequestResult;
            // Defaults to supported when either media property cannot be read; when both are read,
            // support is true only if neither is "On".
            userModel.IsRemovableMemorySupported = true;
            if ((mPropMediaInstalled != null && mPropMediaInstalled.getValue() != null) &&
                (mPropMountMediaStatus != null && mPropMountMediaStatus.getValue() != null))
            {
                userModel.IsRemovableMemorySupported = !mPropMediaInstalled.getValue().Equals(PROPERTY_ON) && !mPropMountMediaStatus.getValue().Equals(PROPERTY_ON);
            }

            var mDefaultScreen = deviceController.GetProperty(5139) as RequestResult;

            if (mDefaultScreen != null && mDefaultScreen.getValue() != null)
            {
                userModel.DefaultScreen = mDefaultScreen.getValue() as string;
            }

            var mDefaultOperation = deviceController.GetProperty(5087) as RequestResult;

            if (mDefaultOperation != null && mDefaultOperation.getValue() != null)
            {
                userModel.DefaultOperation = mDefaultOperation.getValue() as string;
            }
        }

        /// <summary>
        /// Gets the activated and suspended applications.
        /// </summary>
        /// <param name="hypasController"></param>
        /// <returns></returns>
        private static List<ActivatedApplication> GetActivatedApplications(IHyPASController hypasController)
        {
            // Returns null, not an empty list, both when the application query throws and when no
            // application is activated or suspended.
            List<ActivatedApplication> applications = new List<ActivatedApplication>();

            int activatedCount = 0;

            List<VELRITIX.AccessDevice.HyPASController.Types.ApplicationValue> hyPASApplications;

            try
            {
                hyPASApplications = hypasController.GetApplications();
            }
            catch (Exception ex)
            {
                _logger.LogError("UserController.GetActivatedApplications(): Exception caught: {0}", ex);
                return null;
            }

            foreach (VELRITIX.AccessDevice.HyPASController.Types.ApplicationValue hyPASApplication in hyPASApplications)
            {
                // Suspended applications are counted as activated.
                if ((hyPASApplication.ApplicationState == HyPASController.Types.ApplicationValue.EState.Activated) ||
                    (hyPASApplication.ApplicationState == HyPASController.Types.ApplicationValue.EState.Suspended))
                {
                    activatedCount++;

                    applications.Add(new ActivatedApplication(hyPASApplication.ApplicationName,
                        hyPASApplication.ApplicationID));
                }
            }

            if (activatedCount < 1)
            {
                return null;
            }

            return applications;
        }

        /// <summary>
        /// Checks whether the model is supported in Extended Security Functions or not.
        /// </summary>
        /// <param name="modelName">Device model name.</param>
        /// <returns>True is model supports USM; otherwise returns False.</returns>
        public static bool CheckSupportedModel(string modelName)
        {
            return ModelHandler.GetInstance().ModelSection.IsDeviceSupported(modelName);
        }

        /// <summary>
        /// Gets user model from the current device;
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public static UserModel GetDeviceUserModel(string modelName)
        {
            _logger.LogDebug("UserController.GetDeviceUserModel(): Load model handler");

            var modelHandler = ModelHandler.GetInstance();

            _logger.LogDebug("UserController.GetDeviceUserModel(): Gets user model");
            return modelHandler.ModelSection.GetUserModel(modelName);
        }

        /// <summary>
        /// Intializes an instance of AbstractUserController class..
        /// </summary>
        protected UserController(UserValue adminValue, AdaptorParams adaptorParams,
            string modelName, bool isSimpleLoginController, string deviceId)
        {
            // The model lookup below must succeed before anything else; a null user model means
            // the device has no user support and construction fails.
            DeviceID = deviceId;
            _logger.LogDebug("UserController.UserController(): Started");
            this.adaptorParams = adaptorParams;
            currentLoginUser = adminValue;

            _logger.LogDebug("UserController.UserController(): Load model handler");

            this.userModel = GetDeviceUserModel(modelName);

            if (userModel == null)
            {
                _logger.LogWarning("UserController.UserController(): User model is null. Device does not support users");
                throw new GenericUserControllerException(OperationStatusInfo.INVALID_DATA);
            }

            // Simple-login controllers stop here, so they never set the shared device controller
            // or read applications and device properties.
            if (isSimpleLoginController)
            {
                return;
            }

            #region Create HyPAS Controller and get activated applications

            HyPASController.Types.UserValue hyPASAdminUser = new HyPASController.Types.UserValue(adminValue.UserLogin, adminValue.UserPassword);
            // A deep copy of the adaptor parameters is passed so the HyPAS controller cannot alter
            // this controller's parameters.
            IHyPASController hypasController = HyPASBaseController.GetController(modelName, hyPASAdminUser,
                adaptorParams.DeepClone(), 2,
                60, false, _logger, true);

            userModel.AllApplications = GetActivatedApplications(hypasController);

            #endregion Create HyPAS Controller and activated applications

            // Must be set before InitializeModelHandler and before any of the default-value
            // getters, which all use this field.
            deviceController = VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(modelName, adaptorParams);

            InitializeModelHandler(userModel, deviceController);

            _logger.LogDebug("UserController.UserController(): Finished");
        }

        /// <summary>
        /// Gets user model that contains all device information.
        /// </summary>
        /// <returns>UserModel.</returns>
        virtual public UserModel GetUserModel()
        {
            return this.userModel;
        }


        /// <summary>
        /// Returns all supported languages in current device.
        /// </summary>
        virtual public List<string> AllLanguages
        {
            get { return null; }
        }

        /// <summary>
        /// Returns all supported operations in current device
        /// </summary>
        virtual public List<string> AllOperations
        {
            get { return null; }
        }

        /// <summary>
        /// Returns true if current device has activated id card
        /// </summary>
        virtual public bool IsIdCardActivated
        {
            get { return false; }
        }

        /// <summary>
        /// Verifies fax board installation at current device
        /// </summary>
        virtual public bool IsFaxBoardInstalled
        {
            get { return false; }
        }
        /// <summary>
        /// Returns TRUE, if Hard disk is present in device
        /// </summary>
        virtual public bool SupportHardDisk
        {
            get { return true; }
        }

        virtual public bool IsExtAddressBook
        {
            get { return false; }
        }

        /// <summary>
        /// Keeps the device ID,used to diffrentiate devices when multiple devices are concerned
        /// </summary>
        public string DeviceID
        {
            get { return deviceID; }
            set { deviceID = value; }
        }

        /// <summary>
        /// Gets Simple Login count
        /// </summary>
        virtual public int GetSimpleLoginsCount()
        {
            return 0;
        }

        /// <summary>
        /// Get simple login list
        /// </summary>
        virtual public List<SimpleLoginValue> GetSimpleLoginList(UserControllerResultDelegate callback)
        {
            return null;
        }

        /// <summary>
        /// Cancels the current operation that is executing concurrently in a thread
        /// </summary>
        virtual public void CancelCurrentOperation()
        {
        }

        /// <summary>
        /// Clear simple logins
        /// </summary>
        virtual public void ClearSimpleLogins()
        {
        }


        /// <summary>
        /// Add simple Logins
        /// </summary>
        /// <param name="simpleLogins"></param>
        virtual public void AddSimpleLogins(SimpleLoginValue[] simpleLogins, UserControllerResultDelegate callback)
        {
        }

        /// <summary>
        /// Edit the simple logins
        /// </summary>
        /// <param name="simpleLogins"></param>
        virtual public void EditSimpleLogins(SimpleLoginValue[] simpleLogins, UserControllerResultDelegate callback)
        {
        }

        /// <summary>
        /// Remove the simple logins
        /// </summary>
        /// <param name="simpleLogins"></param>
        virtual public void RemoveSingleLogins(SimpleLoginValue[] simpleLogins, UserControllerResultDelegate callback)
        {
        }

        /// <summary>
        /// Gets default language from the device.
        /// </summary>
        public string GetDefaultLanguage()
        {
            return deviceController.GetStringProperty(5035);
        }

        /// <summary>
        /// Gets default screen from the device.
        /// </summary>
        public string GetDefaultScreen()
        {
            return deviceController.GetStringProperty(5087);
        }

        /// <summary>
        /// Gets default screen For Favorites application from the device.
        /// </summary>
        public string GetDefaultScreenForFavAppl()
        {
            return deviceController.GetStringProperty(5151);
        }

        /// <summary>
        /// Gets default screen For Send Fax from the device.
        /// </summary>
        public string GetDefaultScreenForSendFax()
        {
            return deviceController.GetStringProperty(5139);
        }

        /// <summary>
        /// False when the property is missing or unreadable; true only for the exact value "On".
        /// </summary>
        public bool GetSupportFaxMemoryRx()
        {
            var mPropNotifyMemory = deviceController.GetProperty(6239) as RequestResult;

            bool isSupported = false;
            if (mPropNotifyMemory != null && mPropNotifyMemory.getValue() != null)
            {
                isSupported = mPropNotifyMemory.StringValue.Equals(PROPERTY_ON);
            }
            return isSupported;
        }

        /// <summary>
        /// False unless property 60593 reads exactly "On".
        /// </summary>
        public bool GetCloudAccessMode()
        {
            var Property_SECURE_CLOUD_ACCESS = deviceController.GetProperty(60593) as RequestResult;

            bool IsCloudAccess = false;
            if (Property_SECURE_CLOUD_ACCESS != null && Property_SECURE_CLOUD_ACCESS.getValue() != null)
            {
                IsCloudAccess = Property_SECURE_CLOUD_ACCESS.getValue().Equals(PROPERTY_ON);
            }
            return IsCloudAccess;
        }

    }
}
