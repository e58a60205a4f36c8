/*
 * Manages the cloud access accounts stored on a device through a SOAP device-control service.
 * Construction points the service at the device URI, fixes a minimum timeout, looks up the model,
 * builds the login controller and logs in. Each device operation then follows the same order:
 * Login puts a user token on the service, one request is sent (or, for listing, an enumeration is
 * created, paged and destroyed), and Logout in a finally block ends the session and clears the
 * token. Failures become DeviceControllerException, whose message is either a device result code
 * or UNEXPECTED_RESPONSE. Two private helpers convert between CloudAccessObj and the SOAP account
 * entry, and static members check arguments and query the model handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VELRITIX.AccessDevice.CloudAccessController.ModelHandling;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using cloudAccess = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Messaging;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;
using ModelHandler = VELRITIX.AccessDevice.CloudAccessController.ModelHandling.ModelHandler;

namespace VELRITIX.AccessDevice.CloudAccessController {
    /// <summary>
    /// <for>Remote Services</for>
    /// <dependency>
    /// Dependent on:
    /// <ul>
    /// <li>Device Controller</li>
    /// <li>Device Services</li>
    /// <li>Adaptors</li>
    /// </ul>
    /// </dependency>
    /// <description>
    /// <p>Has all operations for managing the cloud access accounts of a device.</p>
    /// <p>Remote Services</p>
    /// </description>
    /// </summary>
    public class CloudAccessController : ICloudAccessController {
        /// <summary>
        /// The logger is resolved lazily from the IoC container on first use, so the container must
        /// be ready before any member here logs, including the static ones.
        /// </summary>
        private static readonly Lazy<ILogger<CloudAccessController>> _lazyLogger = IoC.Instance().GetLazy<ILogger<CloudAccessController>>();

        /// <summary>
        /// Every log call goes through this property, which forces the lazy value.
        /// </summary>
        private static ILogger<CloudAccessController> _logger {
            get { return _lazyLogger.Value; }
        }

        /// <summary>
        /// SetParameters replaces this instance during construction with one aimed at the device;
        /// its UserToken property carries the session from Login to Logout.
        /// </summary>
        private cloudAccess.DeviceControlService service = new cloudAccess.DeviceControlService();
        /// <summary>
        /// Mirrors the token Login puts on the service; Login sets it to null whenever login fails.
        /// </summary>
        private USERTOKEN_ENTRY _userToken;
        private readonly SoapParams _soapParams;
        private readonly AdaptorParams _adaptorParams;
        private string _modelName;
        private readonly IDeviceController _baseDeviceController;
        private bool _cancel;
        /// <summary>
        /// Holds the converted entries of the last add; the add, update, remove and clear
        /// operations first set it to null.
        /// </summary>
        private cloudAccess.CLOUD_ACCESS_ACCOUNT_ENTRY[] AddcloudInformationList;
        /// <summary>
        /// Lower bound in milliseconds for the SOAP timeout, applied in SetParameters: a configured
        /// 10000 becomes 30000, while 60000 stays 60000.
        /// </summary>
        protected const int minTimeOut = 30000;
        private ILoginController loginController;
        private CloudAccessListObj obj;
        /// <summary>
        /// Model description looked up by the real model name at construction and returned as is by
        /// GetModel.
        /// </summary>
        private CloudAccessModel model;

        /// <summary>
        /// <para>Constructor:</para>
        /// <para>Encapsulates parameters and information about the connection, details
        /// about the model, etc.</para>
        /// </summary>
        /// <param name="parameters"><para>Adaptor Parameters of type
        /// <code>Hashtable</code></para>.</param>
        /// <param name="realModelName"><para>The name of the model whose Device
        /// Controller is required.</para>
        /// <para>This parameter is case-sensitive the actual name of the model
        /// expected by the machine when communication takes place.</para>
        /// </param>
        /// <param name="credentials">Array of Credentials : name and password</param>
        /// <param name="adaptorParams">reference adaptor Params</param>
        public CloudAccessController(Hashtable parameters, string realModelName, string[] credentials, AdaptorParams adaptorParamss) {
            // The adaptor parameters are stored first because SetParameters reads _soapParams for
            // the URI and timeout, and Login needs both the configured service and the login
            // controller built below.
            _adaptorParams = adaptorParamss;
            _soapParams = adaptorParamss.AdaptorSoapParams;
            _modelName = realModelName;
            // The lookup uses the exact, case-sensitive model name the device expects.
            model = ModelHandling.ModelHandler.GetModelHandler().GetCloudAccessModelGroupHandler().GetCloudAccesModel(realModelName);
            // This login controller is the one Login and Logout use for every session of this
            // instance.
            loginController = DeviceController.LoginController.LoginController.GetLoginController(_adaptorParams, realModelName, string.Empty);
            _baseDeviceController = DeviceController.DeviceController.GetController(_modelName, adaptorParamss);
            // Must run before Login, which checks the service and sets its token.
            SetParameters();
            // An authentication or connection failure here makes the constructor throw the
            // exception Login maps it to.
            Login();
        }

        public  void Cancel() {
            _cancel = true;
        }

        public CloudAccessModel GetModel() {
            return model;
        }

        /// <summary>
        /// GetCloudAccessConnections
        /// </summary>
        ///
        public List<CloudAccessObj> GetCloudAccessConnections() {

            IEventManager eventManager = EventManagerFactory.GetEventManager();
            List<CloudAccessObj> retList = new List<CloudAccessObj>();
            // Stays null until the enumeration has been created, so the finally block only
            // destroys a handle that exists.
            int? enumerationHandle = null;

            try {
                // Login puts the token on the service before the create call is sent.
                Login();
                cloudAccess.create_cloud_access_account_information_enumerationRequest getCloudListRequest =
                    new cloudAccess.create_cloud_access_account_information_enumerationRequest();
                getCloudListRequest.number = 0;
                cloudAccess.create_cloud_access_account_information_enumerationResponse getCloudListEnum;

                getCloudListEnum = this.service.create_cloud_access_account_information_enumeration(getCloudListRequest);

                // Any of the three success codes lets the method go on to read the handle; any
                // other code is logged and thrown, and the general catch below turns it into a new
                // UNEXPECTED_RESPONSE exception.
                if(getCloudListEnum.result != cloudAccess.RESULT_CODE_TYPE.SUCCESS &&
                    getCloudListEnum.result != cloudAccess.RESULT_CODE_TYPE.SUCCESS_LAST_RECORD &&
                    getCloudListEnum.result != cloudAccess.RESULT_CODE_TYPE.SUCCESS_NO_RECORDS) {
                    _logger.LogError("CloudAccessController.GetCloudAccessConnections(): enumerationResponse.result = {0}", getCloudListEnum.result);
                    throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                }

                // The handle is kept both as an int for the page requests and in the nullable so
                // the finally block can destroy it even when polling throws.
                int acEnumaration = (int)getCloudListEnum.enumeration;
                enumerationHandle = acEnumaration;

                int retry = 0;
                // This initial object is overwritten on the first pass of the loop.
                cloudAccess.get_cloud_access_account_information_listResponse resp = new cloudAccess.get_cloud_access_account_information_listResponse();
                // Starting at UNKNOWN means a null first response keeps the loop going.
                cloudAccess.RESULT_CODE_TYPE resultCode = cloudAccess.RESULT_CODE_TYPE.UNKNOWN;
                List<cloudAccess.CLOUD_ACCESS_ACCOUNT_ENTRY> allEntries = new List<cloudAccess.CLOUD_ACCESS_ACCOUNT_ENTRY>();
                // Poll until the device reports the last record or no records. Each pass sleeps one second, and
                // on the tenth pass the method throws, so it makes at most ten requests and waits
                // about ten seconds. A null response keeps the previous result code, so it counts
                // as a retry and does not end the loop.
                do {
                    // Every page request uses the same enumeration handle, and the pages are
                    // appended in the order they arrive.
                    resp = GetCloudAccessConnectionList(acEnumaration);
                    if(resp != null) {
                        resultCode = resp.result;
                        // A response with no entry array adds nothing, which is the case for
                        // SUCCESS_NO_RECORDS.
                        if(resp.cloud_access_account_information != null) {
                            allEntries.AddRange(resp.cloud_access_account_information);
                        }
                        
                    }
                    // The sleep also runs after the last page, so even a single-page result takes
                    // about one second.
                    System.Threading.Thread.Sleep(1000);
                    retry++;
                    _logger.LogInformation("CloudAccessController.GetCloudAccessConnections() retries: {0}", retry);
                    // The check comes before the loop condition, so a last record that arrives on
                    // the tenth pass still ends in an exception and its entries are dropped; with
                    // the last record on the first pass, retry is 1 and the loop simply ends.
                    if(retry == 10) {
                        throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                    }
                } while(resultCode != cloudAccess.RESULT_CODE_TYPE.SUCCESS_LAST_RECORD &&
                    resultCode != cloudAccess.RESULT_CODE_TYPE.SUCCESS_NO_RECORDS);

                // The entries collected from every response of the loop are turned into objects.
                if(allEntries.Count > 0) {
                    foreach(cloudAccess.CLOUD_ACCESS_ACCOUNT_ENTRY entry in allEntries) {
                        // Each entry is mapped by GetCloudAccessEntryDoc; when nothing was
                        // collected, an empty list is returned rather than null.
                        CloudAccessObj cloud = this.GetCloudAccessEntryDoc(entry);
                        retList.Add(cloud);
                    }
                }

                return retList;

                
            } catch(DeviceControllerAuthenticationException aex) {
                throw aex;
            } catch(Exception e) {
                // Every other exception, including the DeviceControllerException thrown inside
                // this try, is replaced by a new one carrying UNEXPECTED_RESPONSE.
                _logger.LogError("CloudAccessController.GetCloudAccessConnections(): Exception caught:", e);
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");
            } finally {
                // The enumeration is released whenever it was created, before the session ends.
                if(enumerationHandle.HasValue) {
                    // A failed destroy is only logged so that it does not replace the method's own
                    // result or exception, and Logout still runs.
                    try {
                        cloudAccess.destroy_cloud_access_account_information_enumerationRequest destroyCloudListRequest = new cloudAccess.destroy_cloud_access_account_information_enumerationRequest();
                        destroyCloudListRequest.enumeration = enumerationHandle.Value;
                        this.service.destroy_cloud_access_account_information_enumeration(destroyCloudListRequest);
                    } catch(Exception dex) {
                        _logger.LogError("CloudAccessController.GetCloudAccessConnections(): Exception caught:", dex);
                    }
                }
                // Logout comes after the destroy call because that call still needs the session
                // token.
                Logout();
            }
        }

        /// <summary>
        /// Add Cloud Access Connection
        /// </summary>
        public  void AddCloudAccessConnection(List<CloudAccessObj> cloudList) {
            _logger.LogInformation("CloudAccessController.AddCloudAccessConnection(): user to add:", cloudList);
            // Set to null before anything can fail, so after a failed add it never holds entries
            // from an earlier call.
            AddcloudInformationList = null;

            try {
                Login();

                // The array has one slot per object; an empty list sends an empty array, and a
                // null list throws inside the try and surfaces as UNEXPECTED_RESPONSE.
                cloudAccess.CLOUD_ACCESS_ACCOUNT_ENTRY[] tempCloudAccountToAdd = new cloudAccess.CLOUD_ACCESS_ACCOUNT_ENTRY[cloudList.Count];
                for(int i = 0; i < tempCloudAccountToAdd.Length; i++) {
                    CloudAccessObj tempCloudAccount = cloudList[i];
                    // The conversion always flags id and port as specified, so a CloudId of 0 is
                    // sent as 0 rather than left out.
                    cloudAccess.CLOUD_ACCESS_ACCOUNT_ENTRY tmpAdd = this.ConvertCloudAccessObjToCloudAccessAccountEntry(tempCloudAccount);
                    tempCloudAccountToAdd[i] = tmpAdd;

                }
                AddcloudInformationList = tempCloudAccountToAdd;

                // We have observed a timeout issue that we suspect may depend on the model running
                // a more recent version of Common Media Service. For some reason, the call to
                // add_cloud_access_account_information ends with an SSLHandshakeException, if the device 
                // has just been added to a Cloud. We have seen this with a DC5300, but dont beleieve that
                // the issue is restricted to that model. As a result, we apply a small delay here, in the
                // hope to postpone such an issue in the future.
                System.Threading.Thread.Sleep(5000);

                // All converted entries go to the device in one request.
                cloudAccess.add_cloud_access_account_informationResponse addRespounse =
                        this.service.add_cloud_access_account_information(AddcloudInformationList);

                // Only SUCCESS counts; otherwise the message of the thrown exception is the name
                // of the first error entry's result code, or UNEXPECTED_RESPONSE when the device
                // returned no error entries.
                if(addRespounse.result != cloudAccess.RESULT_CODE_TYPE.SUCCESS) {
                    _logger.LogError("CloudAccessController.AddCloudAccessConnection(): addRespounse.result = {0}", addRespounse.result );
                    if(addRespounse.error_information != null && addRespounse.error_information.Length != 0) {
                        cloudAccess.CLOUD_ACCESS_ERROR_INFORMATION_ENTRY errorEntry = addRespounse.error_information[0];
                        _logger.LogError("CloudAccessController.AddCloudAccessConnection(): errorEntry.result = {0}", errorEntry.result);
                        throw new DeviceControllerException(errorEntry.result.ToString());
                    } else {
                        throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                    }
                }
            } catch(Exception ex) {
                // A DeviceControllerException keeps its message when it is thrown again; anything
                // else, such as a transport error, becomes UNEXPECTED_RESPONSE.
                _logger.LogError("CloudAccessController.AddCloudAccessConnection(): Exception caught:", ex);
                if(ex is DeviceControllerException) {
                    throw ex;
                }
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");
            } finally {
                // Runs on success and failure alike, so the session is always closed.
                Logout();
            }

        }

        /// <summary>
        /// Sends the single object as a one-element array through the update call, with the same
        /// delay, error mapping and session handling as AddCloudAccessConnection.
        /// </summary>
        public void UpdateCloudAccessConnection(CloudAccessObj cloud) {
            _logger.LogInformation("CloudAccessController.UpdateCloudAccessConnection(): user to add:", cloud);
            AddcloudInformationList = null;

            try {
                Login();

                // Built by the same conversion as in the add, so id and port are always flagged as
                // specified.
                cloudAccess.CLOUD_ACCESS_ACCOUNT_ENTRY temp = this.ConvertCloudAccessObjToCloudAccessAccountEntry(cloud);
                cloudAccess.CLOUD_ACCESS_ACCOUNT_ENTRY[] updateList = new cloudAccess.CLOUD_ACCESS_ACCOUNT_ENTRY[] { temp };


                // We have observed a timeout issue that we suspect may depend on the model running
                // a more recent version of Common Media Service. For some reason, the call to
                // add_cloud_access_account_information ends with an SSLHandshakeException, if the device 
                // has just been added to a Cloud. We have seen this with a DC5300, but dont beleieve that
                // the issue is restricted to that model. As a result, we apply a small delay here, in the
                // hope to postpone such an issue in the future.
                System.Threading.Thread.Sleep(5000); 
                cloudAccess.update_cloud_access_account_informationResponse addRespounse =
                        this.service.update_cloud_access_account_information(updateList);

                // As in the add, the first error entry's result code becomes the exception
                // message, otherwise UNEXPECTED_RESPONSE.
                if(addRespounse.result != cloudAccess.RESULT_CODE_TYPE.SUCCESS) {
                    _logger.LogError("CloudAccessController.UpdateCloudAccessConnection(): addRespounse.result = {0}", addRespounse.result );
                    if(addRespounse.error_information != null && addRespounse.error_information.Length != 0) {
                        cloudAccess.CLOUD_ACCESS_ERROR_INFORMATION_ENTRY errorEntry = addRespounse.error_information[0];
                        _logger.LogError("CloudAccessController.UpdateCloudAccessConnection(): errorEntry.result = {0}", errorEntry.result);
                        throw new DeviceControllerException(errorEntry.result.ToString());
                    } else {
                        throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                    }
                }
            } catch(Exception ex) {
                // Exception mapping matches the other write operations: a
                // DeviceControllerException is thrown again, anything else becomes
                // UNEXPECTED_RESPONSE.
                _logger.LogError("CloudAccessController.UpdateCloudAccessConnection(): Exception caught:", ex);
                if(ex is DeviceControllerException) {
                    throw ex;
                }
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");
            } finally {
                Logout();
            }
        }

        /// <summary>
        /// RemoveCloudAccessConnection
        /// to use this function call GetCloudAccessConnections. Remove the cloud therror form GetCloudAccessConnections
        /// and call this function with the new list as a parameter 
        /// </summary>
        public void RemoveCloudAccessConnection(List<CloudAccessObj> cloudAccessListObj) {
            // Only the CloudId of each passed object is read; those ids are sent to the delete
            // call and the other fields are ignored.
            _logger.LogInformation("CloudAccessController.RemoveCloudAccessConnection(): CloudAccessObj to RemoveCloudAccessConnection:", cloudAccessListObj);
            AddcloudInformationList = null;
            try {
                Login();

                // The id array follows the list order; an empty list sends an empty array, and a
                // null list surfaces as UNEXPECTED_RESPONSE through the catch.
                int[] CloudId = new int [cloudAccessListObj.Count];
                int i = 0;
                foreach(CloudAccessObj cloud in cloudAccessListObj) {
                    CloudId[i] = cloud.CloudId;
                    i++;
                }
                _logger.LogInformation("CloudAccessController.RemoveCloudAccessConnection(): Try to remove cloud access connection.");
                cloudAccess.delete_cloud_access_account_informationResponse deleteResponse =
                        this.service.delete_cloud_access_account_information(CloudId);

                // Error mapping matches the add: the first error entry's result code if present,
                // otherwise UNEXPECTED_RESPONSE.
                if(deleteResponse.result != cloudAccess.RESULT_CODE_TYPE.SUCCESS) {
                    _logger.LogError("CloudAccessController.RemoveCloudAccessConnection(): deleteResponse.result = {0}", deleteResponse.result);
                    if(deleteResponse.error_information != null && deleteResponse.error_information.Length != 0) {
                        cloudAccess.CLOUD_ACCESS_ERROR_INFORMATION_ENTRY errorEntry = deleteResponse.error_information[0];
                        _logger.LogError("CloudAccessController.UpdateCloudAccessConnection(): errorEntry.result = {0}", errorEntry.result);
                        throw new DeviceControllerException(errorEntry.result.ToString());
                    } else {
                        throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                    }
                }

            } catch(Exception ex) {
                // A DeviceControllerException is thrown again with its message; any other
                // exception becomes UNEXPECTED_RESPONSE.
                _logger.LogError("CloudAccessController.AddCloudAccessConnection(): Exception caught:", ex);
                if(ex is DeviceControllerException) {
                    throw ex;
                }
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");
            } finally {
                Logout();
            }

        }

        /// <summary>
        /// clear - Clears all existing cloud access connections.
        /// </summary>
        public void Clear() {
            // Sends the same delete-all request as RemoveAllCloudAccessConnections; the only
            // differences are the reset of AddcloudInformationList and the log text.
            AddcloudInformationList = null;
            try {
                Login();
                cloudAccess.delete_all_cloud_access_account_informationRequest request = new cloudAccess.delete_all_cloud_access_account_informationRequest();

                _logger.LogInformation("CloudAccessController.Clear(): Try to clear existing cloud connections.");
                cloudAccess.delete_all_cloud_access_account_informationResponse deleteResponse =
                        this.service.delete_all_cloud_access_account_information(request);

                // A failed delete-all gives no error-entry detail here, so the message is always
                // UNEXPECTED_RESPONSE.
                if(deleteResponse.result != cloudAccess.RESULT_CODE_TYPE.SUCCESS) {
                    _logger.LogError("CloudAccessController.RemoveCloudAccessConnection(): deleteResponse.result = {0}", deleteResponse.result);
                    throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                }

            } catch(Exception ex) {
                _logger.LogError("CloudAccessController.Clear(): Exception caught:", ex);
                if(ex is DeviceControllerException) {
                    throw ex;
                }
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");
            } finally {
                Logout();
            }
        }

        /// <summary>
        /// get_cloud_access_account_information_count
        /// </summary>
        /// <returns>the number of Cloud Access Accounts configured on the machine.</returns>
        public  int GetCloudAccessCount() {
            // No catch here: exceptions from Login or the SOAP call reach the caller unchanged,
            // while Logout still runs in the finally block.
            try {
                Login();
                cloudAccess.get_cloud_access_account_information_countRequest reqDoc = new cloudAccess.get_cloud_access_account_information_countRequest();
                cloudAccess.get_cloud_access_account_information_countResponse respDoc = this.service.get_cloud_access_account_information_count(reqDoc);
                // A non-success result returns 0, the same value as a device with no accounts.
                if(respDoc.result != cloudAccess.RESULT_CODE_TYPE.SUCCESS) {
                    return 0;
                }
                return respDoc.count;
            } finally {
                Logout();
            }
        }

        /// <summary>
        /// Remove all cloud access connections from the machine.
        /// </summary>
        public  void RemoveAllCloudAccessConnections() {

            // Same request and error handling as Clear, but AddcloudInformationList is left
            // untouched.
            try {
                Login();

                cloudAccess.delete_all_cloud_access_account_informationRequest deleteRequest = new cloudAccess.delete_all_cloud_access_account_informationRequest();

                _logger.LogInformation("CloudAccessController.RemoveAllCloudAccessConnection(): Try to delete all connections");
                cloudAccess.delete_all_cloud_access_account_informationResponse deleteResponse =
                        this.service.delete_all_cloud_access_account_information(deleteRequest);

                // Any result other than SUCCESS is logged and becomes UNEXPECTED_RESPONSE.
                if(deleteResponse.result != cloudAccess.RESULT_CODE_TYPE.SUCCESS) {
                    _logger.LogError("CloudAccessController.RemoveAllCloudAccessConnection(): deleteResponse.result = {0}", deleteResponse.result);
                    throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                }

            } catch(Exception ex) {
                _logger.LogError("CloudAccessController.RemoveAllCloudAccessConnection(): Exception caught:", ex);
                if(ex is DeviceControllerException) {
                    throw ex;
                }
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");
            } finally {
                Logout();
            }
        }

        /// <summary>
        /// <para>Gets a Controller for this API.</para>
        /// </summary>
        /// <param name="snmpParams"><para>Adaptor Parameters of type
        /// <code>Hashtable</code></para>.</param>
        /// <param name="modelName"><para>Class to be used to connect to the
        /// Device.</para></param>
        /// <param name="credentials">User credentials</param>
        /// <param name="adaptorParams">reference adaptorParams </param>
        /// <returns><para>Device Controller of type
        /// <code>ICloudAccessControllerController</code></para></returns>
        /// <exception cref="DeviceControllerException">
        /// Thrown when the <paramref name="snmpParams"/> parameter
        /// is <b>null</b> or if the <paramref name="modelName"/> is
        /// null or an empty String.
        /// This is a legal RunTime exception.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown when the <paramref name="snmpParams"/> parameter
        /// is <b>null</b> or if the <paramref name="modelName"/> is
        /// null or an empty String.
        /// </exception>
        public static ICloudAccessController GetController(SnmpParams snmpParams, string realModelName, string[] credentials, AdaptorParams adaptorParamss) {

            // Checks run in order: a null snmpParams throws ArgumentNullException, an empty or
            // null model name and a credentials array without exactly two elements throw
            // DeviceControllerException. adaptorParamss is not checked, but the constructor
            // dereferences it at once.
            if(snmpParams == null) {
                throw new ArgumentNullException("snmpParams");
            }

            if(realModelName == null || realModelName.Equals(string.Empty)) {
                throw new DeviceControllerException("Cannot get Model");
            }

            if(credentials == null || credentials.Length != 2) {
                throw new DeviceControllerException("Illegal Credentials");
            }

            _logger.LogInformation("CloudAccessController.GetController(): modelName = {0}", realModelName);

            // The Hashtable and credentials are handed on but the constructor does not read them;
            // the connection comes from adaptorParamss alone.
            return new CloudAccessController(snmpParams.ToHashtable(), realModelName, credentials, adaptorParamss);

        }

        /// <summary>
        /// Any exception during the lookup is swallowed and reported as false, so an unsupported
        /// model and a failed lookup look the same to the caller.
        /// </summary>
        public static Boolean CheckSupportedModelCloudAccess(string modelName) {
            try {
                _logger.LogInformation("CloudAccessController.CheckSupportedModelCloudAccess(): modelName = {0}", modelName);
                ModelHandler handler = ModelHandler.GetModelHandler();
                if(handler == null) {
                    return false;
                }

                return handler.GetCloudAccessModelGroupHandler().CloudAccessCheckModel(modelName);
            } catch(Exception) {
                return false;
            }
        }

        public static CloudAccessModel GetCloudAccessModel(string modelName) {
            _logger.LogInformation("DeviceRemoteSettingsController.GetRemoteServicesModel(): modelName = {0}", modelName);
           // No catch here, so errors from the model handler reach the caller.
           return ModelHandler.GetModelHandler().GetCloudAccessModelGroupHandler().GetCloudAccesModel(modelName);
        }

        /// <summary>
        ///	Logs in on the service interface used to
        ///	communicate with the Device.
        /// </summary>
        ///
        private void Login() {

            // Without a service there is nothing to log in on, so the failure is reported as an
            // authentication exception.
            if(this.service == null) {
                _logger.LogError("CloudAccessController.Login(): service == null.");
                throw new DeviceControllerAuthenticationException("exc_timeout", OperationStatusInfo.FAIL);
            }

            try {
                LoginResult result = this.loginController.Login(true);
                switch(result.ResultCode) {
                    case LoginResult.LoginResultCodeType.Success:
                        // The token is stored both on the service, where Logout reads it, and in
                        // _userToken.
                        _userToken = this.service.UserToken = result.UserToken;
                        break;
                    // This throw and the two below happen inside the try, so the catch turns each
                    // of them into auth_fail; an InternalError result therefore reaches the caller
                    // as auth_fail, not UNEXPECTED_RESPONSE.
                    case LoginResult.LoginResultCodeType.InternalError:
                        throw new DeviceControllerAuthenticationException("UNEXPECTED_RESPONSE", OperationStatusInfo.FAIL);
                    case LoginResult.LoginResultCodeType.AuthenticationError:
                        throw new DeviceControllerAuthenticationException("auth_fail", OperationStatusInfo.FAIL);
                    default:
                        throw new DeviceControllerAuthenticationException("UNEXPECTED_RESPONSE", OperationStatusInfo.FAIL);
                }
            } catch(Exception ex) {
                // The token is cleared on both the service and the field so no half-open session
                // stays behind.
                _userToken = this.service.UserToken = null;
                _logger.LogError("CloudAccessController.Login(): Exeption caught:", ex);
                if(ex is System.Net.WebException) {
                    // Only Timeout and ConnectFailure become a timeout exception; every other
                    // WebException status falls through to auth_fail.
                    if(((System.Net.WebException)ex).Status == System.Net.WebExceptionStatus.Timeout || ((System.Net.WebException)ex).Status == System.Net.WebExceptionStatus.ConnectFailure) {
                        throw new DeviceControllerTimeoutException("exc_timeout");
                    }
                }
                // A ProtocolViolationException becomes connection_error; every other exception
                // becomes auth_fail.
                if(ex is System.Net.ProtocolViolationException) {
                    throw new DeviceControllerException("connection_error");
                } else {
                    throw new DeviceControllerAuthenticationException("auth_fail", OperationStatusInfo.FAIL);
                }
            }
        }

        /// <summary>
        /// SetParameters
        /// </summary>
        ///
        private void SetParameters() {
            // A fresh service replaces the one from the field initializer, and the default host
            // part of its URL is swapped for the configured URI; if the default URL lacks that
            // text, Replace leaves the URL unchanged.
            this.service = new cloudAccess.DeviceControlService();
            this.service.Url = this.service.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);
            this.service.Timeout = _soapParams.SoapTimeout;

            // Clamps the timeout so it is never below minTimeOut.
            if(this.service.Timeout < minTimeOut) {
                this.service.Timeout = minTimeOut;
            }
        }

        /// <summary>
        /// GetCloudAccessConnection
        /// </summary>
        private cloudAccess.get_cloud_access_account_information_listResponse GetCloudAccessConnectionList(int enumeration) {
            // Asks for the next page of the given enumeration; the response is returned as is and
            // the caller deals with a null response or a null entry array.
            cloudAccess.get_cloud_access_account_information_listRequest getCloudRequest =
                    new cloudAccess.get_cloud_access_account_information_listRequest();
            getCloudRequest.enumeration = enumeration;
            cloudAccess.get_cloud_access_account_information_listResponse getCondResp =
                    this.service.get_cloud_access_account_information_list(getCloudRequest);

            return getCondResp;
        }

        /// <summary>
        /// GetCloudAccessEntryDoc
        /// </summary>
        private CloudAccessObj GetCloudAccessEntryDoc(cloudAccess.CLOUD_ACCESS_ACCOUNT_ENTRY entry) {
            CloudAccessObj cloud = new CloudAccessObj();

            // The Specified flags tell whether the device sent the id and port; a missing value
            // becomes 0.
            if(entry.cloud_agent_idSpecified) {
                cloud.CloudId = entry.cloud_agent_id;
            } else {
                cloud.CloudId = 0;
            }
            // The name and host fields are copied unchanged and can be null.
            cloud.CloudName = entry.cloud_agent_name;
            cloud.CloudSubName = entry.cloud_agent_furigana;
            cloud.CloudHostName = entry.cloud_agent_host_name;
            if(entry.cloud_agent_port_numberSpecified) {
                cloud.CloudPortNumber = entry.cloud_agent_port_number;
            } else {
                cloud.CloudPortNumber = 0;
            }

            return cloud;
        }

        private cloudAccess.CLOUD_ACCESS_ACCOUNT_ENTRY ConvertCloudAccessObjToCloudAccessAccountEntry(CloudAccessObj co) {
            cloudAccess.CLOUD_ACCESS_ACCOUNT_ENTRY temp = new cloudAccess.CLOUD_ACCESS_ACCOUNT_ENTRY();
            // Both flags are set to true every time, so id and port are always sent, even when
            // they are 0.
            temp.cloud_agent_idSpecified = true;
            temp.cloud_agent_id = co.CloudId;
            temp.cloud_agent_name = co.CloudName;
            temp.cloud_agent_furigana = co.CloudSubName;
            temp.cloud_agent_host_name = co.CloudHostName;
            temp.cloud_agent_port_numberSpecified = true;
            temp.cloud_agent_port_number = co.CloudPortNumber;

            return temp;
        }

        /// <summary>
        /// Logout
        /// </summary>
        private void Logout() {
            // Without a service there is no session to end.
            if(this.service == null) {
                return;
            }
            try {
                // Logout is only sent when a token is present; a failure is logged and swallowed
                // so it cannot replace the outcome of the calling operation.
                if(this.service.UserToken != null) {
                    this.loginController.Logout(this.service.UserToken);
                }
            } catch(Exception ex) {
                _logger.LogError("CloudAccessController.Logout(): Exception caught:", ex);
            }
            // The token is cleared even when the logout call failed, so the next operation has to
            // log in again.
            this.service.UserToken = null;
        }
    }
}
