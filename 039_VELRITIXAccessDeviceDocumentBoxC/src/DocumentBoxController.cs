/*
 * Wraps document-box management for two device generations behind one interface. The constructor
 * reads the device generation string and picks WC2 or WC3. Each public method then switches on
 * m_deviceType: WC2 calls go to the DocumentBoxControllerWC2 helper with the stored user name and
 * password, and WC3 calls build SOAP request objects for the DocumentBoxControllerWC3 helper. Most
 * WC3 calls follow one pattern: retry while the device answers BUSY_STATE, open an enumeration,
 * poll while NOT_READY, destroy the enumeration, and wrap the response in a value object. Callers
 * are expected to call setServer or setServerSsl, setTempPath and login before box or document
 * work. SNMP reads answer the authentication-mode, fax-option and user-level questions, and the
 * last region moves export and import files between the device and fixed names in the system temp
 * directory.
 */
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Messaging;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
using ON_OFF_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation.ON_OFF_TYPE;
using OWNER_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation.OWNER_TYPE;
using OperationStatus = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.OperationStatus;
using USER_INFORMATION_ENTRY = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.USER_INFORMATION_ENTRY;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.DocumentBoxController.Exceptions;
using VELRITIX.AccessDevice.DocumentBoxController.ModelHandling;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Linq;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using System.Net.Sockets;
using OBROVIK.Utility.Common;
using StoredDataOperation = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;
using BoxResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation.RESULT_CODE_TYPE;
using UserListResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.RESULT_CODE_TYPE;

using BINARY_DATA_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.BINARY_DATA_TYPE;

namespace VELRITIX.AccessDevice.DocumentBoxController
{
    public class DocumentBoxController : IDocumentBoxController
    {
        /// <summary>
        /// Static and lazy, so the logger is resolved from the IoC container on the first .Value
        /// access and then shared by every instance, including the background threads started by
        /// the WC3 download.
        /// </summary>
        private static readonly Lazy<ILogger<DocumentBoxController>> LoggerProvider = IoC.Instance().GetLazy<ILogger<DocumentBoxController>>();

        /// <summary>
        /// Define Document Box Controller DL Status
        /// </summary>
        public enum DLStatus
        {
            /// <summary>None</summary>
            None = 0,
            /// <summary>Running</summary>
            Running,
            /// <summary>Canceling</summary>
            Canceling
        };

        public enum DeviceGenerations
        {
            Unknown = 0,
            SF,
            WC1,
            WC2,
            WC3,
        }

        /// <summary>
        /// The constructor only ever assigns typeWC2, typeWC3 or typeUnknown. Every method's switch
        /// handles only the two WC members, so any other value, including one set through
        /// DeviceTypeValue, takes the default branch or keeps the method's initial return value.
        /// </summary>
        public enum DeviceType
        {
            /// <summary>type WC2</summary>
            typeWC2,
            /// <summary>type WC3</summary>
            typeWC3,
            /// <summary>Unknown Device</summary>
            typeUnknown,
            DFAL3100,
            IS,
        }

        /// <summary>
        /// Download state shared by several methods. download and preview set it to Running.
        /// cancelDownload sets Canceling. The polling loops in download, preview and startDownload
        /// reset it to None when they see Canceling, and cancelDownload waits for that reset.
        /// </summary>
        private DLStatus dlStatus = DLStatus.None;

        /// <summary>
        /// DocumentBoxController DB DownLoad Status 
        /// </summary>
        public DLStatus DownloadStatus
        {
            get { return dlStatus; }
        }

        private IDocumentBoxController docBoxController;
        /// <summary>
        /// Created once in the constructor for every device type. Only the WC3 branches of login
        /// and logout use it, to obtain and release the user token.
        /// </summary>
        private ILoginController _LoginController;
        private bool m_isDataChanged = false;
        public bool isDataChanged
        {
            get { return m_isDataChanged; }
            set { m_isDataChanged = value; }
        }

        /// <summary>
        /// The constructor creates at most one of these two helpers, matching m_deviceType, and the
        /// other stays null. A call must therefore never be routed to the helper of the other
        /// generation. The export and import methods at the end call m_DocBoxC3 without a switch,
        /// so they need a WC3 instance.
        /// </summary>
        private readonly DocumentBoxControllerWC2 m_DocBoxC2;
        private readonly DocumentBoxControllerWC3 m_DocBoxC3;
        private DeviceType m_deviceType = DeviceType.typeUnknown;
        /// <summary>
        /// Set only for WC3, once in the constructor. It decides whether getBoxList runs a third
        /// enumeration for stamp boxes.
        /// </summary>
        private bool m_isStampBoxSupported;

        /// <summary>
        /// Set only by the WC2 branch of login. It is passed to every m_DocBoxC2 call and used by
        /// GetUserLevel to build the SNMP box authentication bytes; GetUserLevel replaces a null
        /// value with an empty string.
        /// </summary>
        private string m_devUser;
        private string m_devPasswd;
        /// <summary>
        /// Fixed file names looked up directly under Path.GetTempPath() by the document-box import,
        /// by the existence check and by the cleanup.
        /// </summary>
        private string[] FilesDocBox = { "IEP_DOC_S1", "IEP_DOC_S2", "IEP_DOC_S3", "IEP_DOC_S4", "IEP_DOC_S5" };
        /// <summary>
        /// Single fixed file name used the same way by the system box import, existence check and
        /// cleanup.
        /// </summary>
        private string[] FilesSys = { "IEP_SYS_S1" };
        /// <summary>
        /// Returned unchanged by GetUserAuthenticationType. GetUserLevel encodes the SNMP
        /// credentials in admin mode only when this field equals DEVICE_AT.
        /// </summary>
        private AUTHENTICATION_TYPE UserAuthenticationType;
        /// <summary>
        /// Returned unchanged by GetDeviceAuthenticationType; no other code here reads it.
        /// </summary>
        private AUTHENTICATION_TYPE DeviceAuthenticationType;
        private System.Threading.Thread overWriteSettingsThread = null;
        /// <summary>
        /// Holds the raw address given to setServer or setServerSsl, without IPv6 brackets. WC2
        /// download and preview fetch the finished job file from this host.
        /// </summary>
        private string deviceIPaddress = string.Empty;
        /// <summary>
        /// Used only by the WC3 download path, to subscribe to and unsubscribe from the
        /// file-store-completed event.
        /// </summary>
        private IEventManager m_eventManager = EventManagerFactory.GetEventManager();
        /// <summary>
        /// Token from the last successful WC3 login. logout hands it back to the login controller,
        /// and the field keeps its value after logout.
        /// </summary>
        private USERTOKEN_ENTRY m_userToken;
        /// <summary>
        /// setTempPath sets this to the directory with a trailing backslash, and preview builds its
        /// temporary file names from it. The temp-file helpers in the last region reuse the field
        /// as their loop variable, so after they run it holds the last file path they checked.
        /// </summary>
        private string m_tempPath = string.Empty;
        /// <summary>
        /// Starts true. Only the WC2 branch of get_usage_restriction_change_enable reads it.
        /// </summary>
        private bool m_restrictionChangeEnable = true;
        /// <summary>
        /// Taken from the adaptor parameters. Every SNMP query builds a fresh SnmpTarget from its
        /// hashtable form, so no SNMP session is kept between calls.
        /// </summary>
        private SnmpParams m_snmpParams;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceName">device Name</param>
        /// <param name="adaptorParams">adaptor parameters</param>
        public DocumentBoxController(string deviceName, AdaptorParams adaptorParams)
        {
            // The SNMP parameters are stored before anything else. The SNMP-based methods
            // therefore work for every device type, including unknown ones.
            m_snmpParams = adaptorParams.AdaptorSnmpParams;
            // Only the exact strings "WC2" and "WC3" are recognised. Any other generation string,
            // including one that differs only in case, gives typeUnknown.
            string deviceGen = DeviceController.DeviceController.GetDeviceGeneration(deviceName);
            // The login controller is created with an empty third argument whatever the device
            // type, although only the WC3 login and logout use it.
            this._LoginController = DeviceController.LoginController.LoginController.GetLoginController(adaptorParams, deviceName, string.Empty);

            if (deviceGen == "WC2")
            {
                this.m_deviceType = DeviceType.typeWC2;
            }
            else if (deviceGen == "WC3")
            {
                this.m_deviceType = DeviceType.typeWC3;
            }
            else
            {
                this.m_deviceType = DeviceType.typeUnknown;
            }

            // For typeUnknown neither helper is created. Later device calls then fall to default
            // branches that return null, zero or false instead of touching a helper.
            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    m_DocBoxC2 = new DocumentBoxControllerWC2();
                    break;

                case DeviceType.typeWC3:
                    m_DocBoxC3 = new DocumentBoxControllerWC3();
                    // Stamp-box support is probed once here through the device controller for this
                    // device name. A change on the device is only picked up by a new instance.
                    IDeviceController dcont = DeviceController.DeviceController.GetController(deviceName);
                    m_isStampBoxSupported = DocumentBoxHelper.IsStampBoxSupported(dcont);

                    break;
            }
        }

        /// <param name="deviceName">device Name</param>
        /// <param name="adaptorParams">adaptor parameters</param>
        public static IDocumentBoxController GetController(string deviceName, AdaptorParams adaptorParams)
        {
            // Builds a new controller on every call and caches nothing. Each caller gets its own
            // login state, download status and temp path.
            return new DocumentBoxController(deviceName, adaptorParams);
        }

        public AUTHENTICATION_TYPE GetDeviceAuthenticationType()
        {
            return DeviceAuthenticationType;
        }

        public AUTHENTICATION_TYPE GetUserAuthenticationType()
        {
            return UserAuthenticationType;
        }

        #region get/set
        /// <summary>
        /// Changing the type after construction does not create the matching helper. Setting
        /// typeWC3 on an instance built as WC2 leaves m_DocBoxC3 null.
        /// </summary>
        public DeviceType DeviceTypeValue
        {
            get { return this.m_deviceType; }
            set { this.m_deviceType = value; }
        }
        #endregion

        #region public methods

        public static bool CheckSupportedModel(string modelName)
        {
            // Static and device-free: it only asks the document-box model group of the shared
            // model handler whether the model name is listed.
            return ModelHandling.ModelHandler.GetModelHandler().DocBoxGroupModelHandler.CheckModel(modelName);
        }

        public bool IsAuthenticationMode()
        {
            // Each call opens a new SNMP target and adaptor. Nothing is kept between queries, and
            // each query costs one round trip.
            SnmpTarget target = new SnmpTarget(m_snmpParams.ToHashtable());
            SnmpAdaptor adaptor = new SnmpAdaptor();

            SnmpData snmpData = adaptor.SendGet(target, "1.3.6.1.4.1.1347.42.23.1.8.0");

            // A non-zero error status skips the value check and ends with false.
            if (snmpData.ErrorStatus == 0)
            {
                SnmpValue snmpValue = snmpData.ToValue(0);

                if (snmpValue != null)
                {
                    // A numeric value of 4 means the device is not in authentication mode; any
                    // other number means it is. GetUserLevel reads the same OID and maps 4 to
                    // Administrator.
                    if (snmpValue.Num == 4)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            // Reached on an SNMP error or when no value came back, so an unreachable device counts
            // as not in authentication mode.
            return false;
        }

        /// <summary>
        /// Faxオプション有無の確認
        /// </summary>
        /// <returns>Faxオプションの有無 （有 - true ／ 無 - false）</returns>
        public bool IsFaxOption()
        {
            // OID : 1.3.6.1.4.1.1347.45.8.1.1.14.4	=dmFaxKit
            SnmpTarget target = new SnmpTarget(m_snmpParams.ToHashtable());
            SnmpAdaptor adaptor = new SnmpAdaptor();

            // Only a numeric value of 2 reports the option as present. Any other number, a missing
            // value or an SNMP error gives false.
            SnmpData snmpData = adaptor.SendGet(target, "1.3.6.1.4.1.1347.45.8.1.1.14.4");

            if (snmpData.ErrorStatus == 0)
            {
                SnmpValue snmpVal = snmpData.ToValue(0);

                if (snmpVal != null)
                {
                    if (snmpVal.Num == 2)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <returns>True - if the overwrite allow to modify and False - otherwise.</returns>
        public bool get_overwrite_setting_enable()
        {
            // Fixed per generation rather than read from the device. WC3 allows overwrite changes;
            // WC2 and unknown devices do not.
            bool result = false;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    result = false;
                    break;

                case DeviceType.typeWC3:
                    result = true;
                    break;
            }

            return result;
        }

        /// <returns>True - if the usage restriction allow to modify and False - otherwise.</returns>
        public bool get_usage_restriction_change_enable()
        {
            // WC2 returns m_restrictionChangeEnable, which is true unless changed elsewhere. WC3
            // and unknown devices return false.
            bool result = false;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    result = m_restrictionChangeEnable;
                    break;

                case DeviceType.typeWC3:
                    result = false;
                    break;
            }

            return result;
        }

        /// <returns>Maximum allowed characters for the box name, when the box being created or modify.</returns>
        public int get_max_document_name_length()
        {
            // Fixed limits: 30 characters for WC2, 64 for WC3, and 0 for unknown devices. Callers
            // must treat 0 as "no valid length" rather than as a real limit.
            int result = 0;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    result = 30;
                    break;

                case DeviceType.typeWC3:
                    result = 64;
                    break;
            }

            return result;
        }

        public string get_device_generationtype()
        {
            // Returns the same strings the constructor recognises, so the result can be compared
            // with generation strings from the device controller.
            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    return "WC2";

                case DeviceType.typeWC3:
                    return "WC3";

                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// SNMPで利用するBOX認証情報の生成
        /// </summary>
        /// <param name="userValue">ユーザー情報</param>
        /// <param name="adminMode">ユーザー認証モード（ADMIN/USER）</param>
        /// <returns>BOX認証情報</returns>
        private static byte[] generateSnmpAuthInfo(UserValue userValue, bool adminMode)
        {
            // Builds a length-prefixed byte string: one length byte, the UTF-8 login, one length
            // byte, the UTF-8 password, and in admin mode one trailing flag byte. For login "ab"
            // and password "xyz", user mode gives the 7 bytes 2,'a','b',3,'x','y','z' and admin
            // mode gives 8 bytes ending in 0x01.
            System.Text.UTF8Encoding utfEncoding = new System.Text.UTF8Encoding();

            byte[] loginName = utfEncoding.GetBytes(userValue.UserLogin);
            byte[] pw = utfEncoding.GetBytes(userValue.UserPassword);

            // Each length is cast to one byte. A login or password longer than 255 UTF-8 bytes
            // wraps (256 becomes 0), the array then comes out too small for the data, and CopyTo
            // throws.
            byte userLen = (byte)loginName.Length;
            byte pwLen = (byte)pw.Length;

            byte[] snmpAuth;

            if (adminMode)
            {
                // Admin mode reserves one extra byte at the end for the flag set below.
                snmpAuth = new byte[1 + userLen + 1 + pwLen + 1];
            }
            else
            {
                snmpAuth = new byte[1 + userLen + 1 + pwLen];
            }

            new byte[] { userLen }.CopyTo(snmpAuth, 0);
            loginName.CopyTo(snmpAuth, 1);
            // The password length byte sits right after the login bytes, at index 1 + userLen. For
            // login "ab" it is index 3.
            new byte[] { pwLen }.CopyTo(snmpAuth, 1 + userLen);
            pw.CopyTo(snmpAuth, 1 + userLen + 1);

            if (adminMode)
            {
                // Only admin mode writes the flag. User mode has no flag byte at all, rather than
                // a zero byte.
                snmpAuth[snmpAuth.Length - 1] = 0x01;
            }

            return snmpAuth;
        }

        public bool getAvailableBoxType(string deviceId, string modelName)
        {
            // Returns true unless the model's logic type for this category is 2 and the device
            // then reports either NONE among its box types or USB_BOX as its only type.
            bool retValue = true;
            AVAILABLE_BOX_TYPE[] available_box_list = null;

            int categoryId = 5098;
            int logType = -1;

            // The model handler decides whether the device is asked at all. Any logic type other
            // than 2 returns true without a device call.
            logType = DeviceController.ModelHandler.getModelHandler().getLogicType(categoryId, modelName);

            if (logType.Equals(2))
            {
                switch (this.m_deviceType)
                {
                    case DeviceType.typeWC2:
                        break;

                    case DeviceType.typeWC3:
                        get_available_box_typeRequest req_abtype = new get_available_box_typeRequest();
                        get_available_box_typeResponse res_type = new get_available_box_typeResponse();
                        // Only WC3 asks the device, through the WC3 helper. Only the type array of
                        // the response is kept.
                        available_box_list = m_DocBoxC3.get_available_box_type(req_abtype).type;
                        break;
                }

                // Compares enum names as strings. A NONE entry anywhere forces false, and USB_BOX
                // forces false only when it is the single entry. Example: [USER_BOX, USB_BOX]
                // stays true, [USB_BOX] gives false.
                foreach (AVAILABLE_BOX_TYPE availableBoxType in available_box_list)
                {
                    if (availableBoxType.ToString().Equals("NONE"))
                    {
                        retValue = false;
                    }
                    else if (availableBoxType.ToString().Equals("USB_BOX"))
                    {
                        if (available_box_list.Length.Equals(1))
                        {
                            retValue = false;
                        }
                    }
                }
            }

            return retValue;
        }

        public bool login(string userName, string userPassword, bool isLocalAuthMode)
        {
            // WC2 has no session: login only stores the credentials for later WC2 calls and
            // succeeds. WC3 asks the login controller for a token, and the method's parameters,
            // isLocalAuthMode included, are not read on that path.
            bool retValue = false;
            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:

                    // These fields are passed to every later m_DocBoxC2 call and used by
                    // GetUserLevel, so login must come before any WC2 box operation.
                    m_devUser = userName;
                    m_devPasswd = userPassword;
                    retValue = true;
                    break;

                case DeviceType.typeWC3:
                    try
                    {
                        // The token is stored twice: here so logout can release it, and in the WC3
                        // helper for its SOAP calls.
                        m_userToken = _LoginController.Login(false).UserToken;
                        m_DocBoxC3.UserToken = m_userToken;
                    }
                    catch (DeviceController.DeviceControllerException)
                    {
                        // Device controller exceptions are rethrown to the caller. The general
                        // catch below turns every other failure into false, and it must stay
                        // second or it would also catch these.
                        throw;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                    retValue = true;
                    break;
            }
            return retValue;
        }

        public bool logout()
        {
            // WC2 logout only reports true. On WC3 the return value stays false whether or not a
            // token was released.
            bool retValue = false;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    retValue = true;
                    break;

                case DeviceType.typeWC3:
                    // Without a prior successful WC3 login the token is null and nothing is sent.
                    if (m_userToken != null)
                    {
                            _LoginController.Logout(m_userToken);
                    }
                    break;
            }
            return retValue;
        }

        public bool setServer(string deviceName, string ipAddress)
        {
            bool retValue = false;
            string tmpIPaddress = string.Empty;
            string strURL;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    // WC2 uses a fixed path on the default HTTP port and puts the address in as
                    // given, without bracketing IPv6 addresses.
                    strURL = @"http://" + ipAddress + @"/SOAP/BoxService";
                    m_DocBoxC2.SetServer(strURL);
                    retValue = true;
                    break;

                case DeviceType.typeWC3:
                    // IPv6
                    if (ipAddress.Contains("%"))
                    {
                        string interfaceIndex = ipAddress.Substring(ipAddress.IndexOf("%") + 1, ipAddress.Length - ipAddress.IndexOf("%") - 1);
                        tmpIPaddress = "[" + ipAddress + "]";

                        // A route for the link-local prefix on that interface is registered first
                        // with the ipv6 tool. If that throws, netsh is tried. If both fail the
                        // error is ignored and the URL is still set.
                        try
                        {
                            registerRouteForIpv6(interfaceIndex);
                        }
                        catch (Exception)
                        {
                            try
                            {
                                registerRouteForIpv6WIN7(interfaceIndex);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // Plain HTTP on WC3 uses port 9090. setServerSsl uses 9091 with the same
                        // path.
                        strURL = @"http://" + tmpIPaddress + @":9090/ws/km-wsdl/setting/box_information";
                    }
                    //ipv6 但し%付き以外
                    else if (ipAddress.Contains(":"))
                    {
                        // Any other address containing ':' is treated as an IPv6 address without a
                        // zone and is bracketed. IPv4 addresses and host names are used as they
                        // are.
                        tmpIPaddress = "[" + ipAddress + "]";
                        strURL = @"http://" + tmpIPaddress + @":9090/ws/km-wsdl/setting/box_information";
                    }
                    else
                    {
                        strURL = @"http://" + ipAddress + @":9090/ws/km-wsdl/setting/box_information";
                    }

                    // The WC3 helper receives the full endpoint URL. All later WC3 SOAP calls
                    // depend on this having been set.
                    m_DocBoxC3.SetServer(strURL);
                    retValue = true;
                    break;
            }

            // The unbracketed input address is stored for every device type, unknown included, for
            // the WC2 file downloads.
            this.deviceIPaddress = ipAddress;

            return retValue;
        }

        public bool setServerSsl(string deviceName, string ipAddress)
        {
            bool retValue = false;
            string tmpIPaddress = string.Empty;
            string strURL;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    // Same address handling as setServer, but with https.
                    strURL = @"https://" + ipAddress + @"/SOAP/BoxService";
                    m_DocBoxC2.SetServer(strURL);
                    retValue = true;
                    break;

                case DeviceType.typeWC3:
                    // IPv6
                    if (ipAddress.Contains("%"))
                    {
                        // The zone-id extraction and the route registration with netsh fallback
                        // are the same as in setServer.
                        string interfaceIndex = ipAddress.Substring(ipAddress.IndexOf("%") + 1, ipAddress.Length - ipAddress.IndexOf("%") - 1);
                        tmpIPaddress = "[" + ipAddress + "]";

                        try
                        {
                            registerRouteForIpv6(interfaceIndex);
                        }
                        catch (Exception)
                        {
                            try
                            {
                                registerRouteForIpv6WIN7(interfaceIndex);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // TLS on WC3 uses port 9091, one above the plain HTTP port used by
                        // setServer.
                        strURL = @"https://" + tmpIPaddress + @":9091/ws/km-wsdl/setting/box_information";
                    }
                    //ipv6 但し%付き以外
                    else if (ipAddress.Contains(":"))
                    {
                        tmpIPaddress = "[" + ipAddress + "]";
                        strURL = @"https://" + tmpIPaddress + @":9091/ws/km-wsdl/setting/box_information";
                    }
                    else
                    {
                        strURL = @"https://" + ipAddress + @":9091/ws/km-wsdl/setting/box_information";
                    }

                    m_DocBoxC3.SetServer(strURL);
                    retValue = true;
                    break;
            }

            this.deviceIPaddress = ipAddress;

            return retValue;
        }

        /// <summary>
        /// ipv6ルート登録
        /// </summary>
        private static void registerRouteForIpv6(String interfaceIndex)
        {
            // Only an all-digit interface index is put on the command line; any other index
            // returns without starting a process.
            if (!interfaceIndex.All(char.IsDigit))
            {
                return;
            }

            //ipv6ルート登録
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            // Starts the process without a window and does not wait for it to exit. The fixed 500
            // ms sleep is the only pause before the caller builds the URL, and the exit code is
            // not checked.
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.FileName = "ipv6";
            process.StartInfo.Arguments = "rtu fe80::/64 " + interfaceIndex;
            // Process.Start throws when the executable cannot be started. That exception is what
            // makes setServer and setServerSsl fall back to the netsh variant.
            process.Start();
            Thread.Sleep(500);
            process.Dispose();
        }

        /// <summary>
        /// ipv6ルート登録
        /// </summary>
        private static void registerRouteForIpv6WIN7(String interfaceIndex)
        {
            // The same digits-only rule as the first variant applies before netsh is started.
            if (!interfaceIndex.All(char.IsDigit))
            {
                return;
            }

            //ipv6ルート登録
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.CreateNoWindow = true;
            // Registers the same link-local prefix on the same interface index, this time through
            // netsh's IPv6 route command. As in the first variant, the process is not awaited.
            process.StartInfo.FileName = "netsh";
            process.StartInfo.Arguments = "interface " + "ipv6 add route fe80::/64 " + interfaceIndex;
            process.Start();
            Thread.Sleep(500);
            process.Dispose();
        }

        public bool setTempPath(string tempPath)
        {
            // Creates the directory if needed, passes it with a trailing backslash to the helper
            // for this generation, and keeps the same form in m_tempPath. The return value is
            // always false, so it carries no success information.
            bool retValue = false;
            // Directory.CreateDirectory throws for invalid paths or missing permissions. Such an
            // exception reaches the caller before any field is changed.
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    m_DocBoxC2.setTempPath(tempPath + "\\");
                    break;

                case DeviceType.typeWC3:
                    m_DocBoxC3.setTempPath(tempPath + "\\");
                    break;
            }

            // The separator is appended without checking, so a path that already ends in a
            // backslash gets a doubled one.
            m_tempPath = tempPath + "\\";

            return retValue;
        }

        /// <returns>The user level of the currently logged in to the machine.</returns>
        public UserLevelType GetUserLevel()
        {
            // Starts as Administrator, so if every SNMP read below fails the caller is treated as
            // Administrator.
            UserLevelType retValue = UserLevelType.Administrator;

            // Null credentials are replaced by empty strings. This happens on WC3 and on WC2
            // before login, and the empty strings are written back to the fields, so later login
            // calls that pass these fields see them.
            if (m_devUser == null) m_devUser = string.Empty;
            if (m_devPasswd == null) m_devPasswd = string.Empty;

            UserValue uv = new UserValue(m_devUser, m_devPasswd);

            // Admin-mode bytes, with the trailing flag, are built only when the user
            // authentication type is DEVICE_AT.
            bool adminMode = (UserAuthenticationType == AUTHENTICATION_TYPE.DEVICE_AT);

            byte[] snmpAuth = generateSnmpAuthInfo(uv, adminMode);
            // The bytes are wrapped with type code 4. Every SNMP set in this method uses the same
            // code.
            SnmpValue snmpValue = new SnmpValue(4, snmpAuth);

            SnmpTarget target = new SnmpTarget(m_snmpParams.ToHashtable());
            SnmpAdaptor adaptor = new SnmpAdaptor();

            // First estimate from the OID also read by IsAuthenticationMode: value 4 gives
            // Administrator and any other number gives User.
            SnmpData snmpData = adaptor.SendGet(target, "1.3.6.1.4.1.1347.42.23.1.8.0");

            if (snmpData.ErrorStatus == 0)
            {
                SnmpValue snmpVal = snmpData.ToValue(0);

                if (snmpVal != null)
                {
                    retValue = (snmpVal.Num == 4) ? UserLevelType.Administrator : UserLevelType.User;
                }
            }

            // SNMP送信
            adaptor.SendSet(target, "1.3.6.1.4.1.1347.42.24.1.6.0", snmpValue);

            // The credentials were just written to this OID and are read back. A read-back of "F"
            // proves Administrator and skips the second attempt below.
            SnmpData snmpData2 = adaptor.SendGet(target, "1.3.6.1.4.1.1347.42.24.1.6.0");

            // Stays true unless the first read-back already proved Administrator.
            bool sendAdmin = true;
            if (snmpData2.ErrorStatus == 0)
            {
                SnmpValue snmpVal2 = snmpData2.ToValue(0);

                if (snmpVal2 != null)
                {
                    byte[] snmpVal2Octet = snmpVal2.Octet;

                    if (snmpVal2Octet != null)
                    {
                        System.Text.UTF8Encoding utfEncoding2 = new System.Text.UTF8Encoding();
                        string folderType = utfEncoding2.GetString(snmpVal2.Octet);

                        if (folderType.Equals("F"))
                        {
                            sendAdmin = false;
                            retValue = UserLevelType.Administrator;
                        }
                    }
                }
            }

            // 説明：
            // ユーザー種別の判定時に、Administratorの判定を誤判定する可能性がある（ログイン時にユーザー名・パスワードを取得していない場合のデフォルト値の2つの状態を使い分けないとならないため）。
            // 誤判定を防ぐために、Userの際にも判定を行い、Administratorの判定条件から逆引きをしてAdministratorをセットする。

            if (sendAdmin && snmpData2.OpStatus != OperationStatus.SnmpNoresponse)
            {
                // Second attempt, skipped if the device did not respond to the read-back. The same
                // credentials are encoded in admin mode, and a read-back of "F" forces
                // Administrator. Otherwise the level from the first read is kept.
                snmpAuth = generateSnmpAuthInfo(uv, true);
                snmpValue = new SnmpValue(4, snmpAuth);

                // SNMP送信
                adaptor.SendSet(target, "1.3.6.1.4.1.1347.42.24.1.6.0", snmpValue);

                snmpData2 = adaptor.SendGet(target, "1.3.6.1.4.1.1347.42.24.1.6.0");

                if (snmpData2.ErrorStatus == 0)
                {
                    SnmpValue snmpVal2 = snmpData2.ToValue(0);
                    if (snmpVal2 != null)
                    {
                        byte[] snmpVal2Octet = snmpVal2.Octet;
                        if (snmpVal2Octet != null)
                        {
                            System.Text.UTF8Encoding utfEncoding2 = new System.Text.UTF8Encoding();
                            string folderType = utfEncoding2.GetString(snmpVal2.Octet);

                            if (folderType.Equals("F"))
                            {
                                retValue = UserLevelType.Administrator;
                            }
                        }
                    }
                }
            }

            // 使用後にパスワードを初期化する
            byte[] rstpass = new byte[] { 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46 };
            // This fixed 15-byte value is written to the same OID on every path, including after
            // failed reads. It always ends the exchange.
            snmpValue = new SnmpValue(4, rstpass);

            // SNMP送信
            adaptor.SendSet(target, "1.3.6.1.4.1.1347.42.24.1.6.0", snmpValue);

            // Every call makes between four and six SNMP exchanges. getUserList and getDocList
            // call this method each time, so its cost adds to theirs.
            return retValue;
        }

        public UserValue GetAnonymousUser()
        {
            // WC2 uses a fixed anonymous identity with ID "6001" and an empty password. WC3 uses
            // all-empty fields. Unknown devices get null, so callers must check for it.
            UserValue retVal = new UserValue();
            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    retVal.UserID = "6001";
                    retVal.UserLogin = "Anonymous";
                    retVal.UserName = "Anonymous";
                    retVal.UserNameKana = "Anonymous";
                    retVal.UserPassword = "";
                    break;

                case DeviceType.typeWC3:
                    retVal.UserID = string.Empty;
                    retVal.UserLogin = string.Empty;
                    retVal.UserName = string.Empty;
                    retVal.UserNameKana = string.Empty;
                    retVal.UserPassword = string.Empty;
                    break;

                default:
                    retVal = null;
                    break;
            }
            return retVal;
        }

        public UserListValue getUserList()
        {
            UserListValue retVal;
            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    // WC2 lists users in one helper call with the stored credentials.
                    retVal = m_DocBoxC2.getUserList(m_devUser, m_devPasswd);
                    break;

                case DeviceType.typeWC3:
                    // GetUserLevel only ever returns Administrator or User, so this branch is
                    // always taken. The call still performs all its SNMP exchanges.
                    UserLevelType userLevel = GetUserLevel();
                    if (userLevel == UserLevelType.Administrator || userLevel == UserLevelType.User)
                    {
                        create_user_information_enumerationRequest req_create = new create_user_information_enumerationRequest();
                        // Each enumeration step asks the device for up to 25 entries.
                        req_create.number = 25;
                        create_user_information_enumerationResponse res_create;
                        do
                        {
                            // Retried every 5 seconds for as long as the device answers
                            // BUSY_STATE. There is no retry limit, so a device that stays busy
                            // blocks the caller.
                            res_create = m_DocBoxC3.create_user_information_enumeration(req_create);
                            if (res_create.result == UserListResultCode.BUSY_STATE)
                            {
                                Thread.Sleep(TimeSpan.FromSeconds(5));
                            }
                        }
                        while (res_create.result == UserListResultCode.BUSY_STATE);

                        get_user_information_listRequest req_get = new get_user_information_listRequest();
                        req_get.enumeration = res_create.enumeration;
                        get_user_information_listResponse res_get;
                        USER_INFORMATION_ENTRY[] user_informations = new USER_INFORMATION_ENTRY[0];
                        List<USER_INFORMATION_ENTRY> concated_user_informations = new List<USER_INFORMATION_ENTRY>();
                        // Pages through the enumeration. NOT_READY waits 300 ms and asks again.
                        // SUCCESS appends a batch and continues. END_ENUM appends the last batch
                        // and ends. Any other result also ends the loop, with only that response's
                        // entries.
                        do
                        {
                            res_get = m_DocBoxC3.get_user_information_list(req_get);

                            // A null response returns an empty list at once, without destroying
                            // the enumeration.
                            if (res_get == null)
                            {
                                return new UserListValue();
                            }

                            switch (res_get.result)
                            {
                                case UserListResultCode.NOT_READY:
                                    Thread.Sleep(300);
                                    break;

                                case UserListResultCode.SUCCESS:
                                    concated_user_informations.AddRange(res_get.user_information);
                                    break;

                                case UserListResultCode.END_ENUM:
                                    concated_user_informations.AddRange(res_get.user_information);
                                    user_informations = concated_user_informations.ToArray();
                                    // After END_ENUM the response carries every batch combined,
                                    // and the UserListValue below is built from that response.
                                    res_get.user_information = user_informations;
                                    break;
                            }
                        }
                        while (res_get.result == UserListResultCode.NOT_READY || res_get.result == UserListResultCode.SUCCESS);

                        // ID値は使われていない処理なので 解説は ユーザーユーザー名をIntに変換 としておく
                        foreach (USER_INFORMATION_ENTRY item in res_get.user_information)
                        {
                            int id_tmp;
                            // A login name that parses as Int32 becomes the entry's id, and other
                            // names keep the id the device sent. "1001" sets id 1001; "admin"
                            // leaves it unchanged.
                            if (Int32.TryParse(item.login_user_name, out id_tmp))
                            {
                                item.id = id_tmp;
                            }
                        }

                        // The enumeration is destroyed only after the last page has been read. An
                        // exception above leaves it open on the device.
                        destroy_user_information_enumerationRequest req_destroy = new destroy_user_information_enumerationRequest();
                        req_destroy.enumeration = res_create.enumeration;
                        m_DocBoxC3.destroy_user_information_enumeration(req_destroy);
                        retVal = new UserListValue(res_get);
                    }
                    else
                    {
                        // Unreachable with the current GetUserLevel; it would return an empty
                        // list.
                        retVal = new UserListValue();
                    }

                    break;

                default:
                    retVal = new UserListValue();
                    break;
            }
            return retVal;
        }

        public BoxListValue getBoxList()
        {
            // On WC3 up to three enumerations run: user boxes, fax boxes, and stamp boxes when
            // supported. They are merged into one list. retVal stays null when the user-box step
            // fails, so the later steps create it when needed.
            BoxListValue retVal = null;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    // WC2 returns every box kind in one helper call.
                    retVal = m_DocBoxC2.getBoxList(m_devUser, m_devPasswd, BoxKindWithAll.all);
                    break;

                case DeviceType.typeWC3:

                    //boxtype=0(ユーザーボックス)
                    create_box_enumerationRequest req_create1 = new create_box_enumerationRequest();
                    create_box_enumerationResponse res_create1 = new create_box_enumerationResponse();
                    get_box_informationRequest req_get1 = new get_box_informationRequest();
                    destroy_box_enumerationRequest req_destroy1 = new destroy_box_enumerationRequest();
                    get_box_informationResponse res_get;

                    // User boxes are listed first with range 0. Every box enumeration below uses
                    // the same range.
                    req_create1.type = BOX_TYPE.USER_BOX;
                    req_create1.range = 0;

                    bool isError1 = false;

                    // Errors are caught so that a failure for one box type does not stop the
                    // others. Messages containing "400" or "401" are the exception: they are
                    // rethrown at once.
                    try
                    {
                        do
                        {
                            res_create1 = m_DocBoxC3.create_box_enumeration(req_create1);
                            if (res_create1.result == BoxResultCode.BUSY_STATE)
                            {
                                Thread.Sleep(TimeSpan.FromSeconds(5));
                            }
                        }
                        while (res_create1.result == BoxResultCode.BUSY_STATE);
                    }
                    catch (Exception ex)
                    {
                        isError1 = true;

                        // The test is on the message text, so any message that contains these
                        // digits is rethrown. throw ex replaces the original stack trace with this
                        // location.
                        if (ex.Message.Contains("401") || ex.Message.Contains("400"))
                        {
                            // FDWは boxList.Boxes(1) で落ちる時があるので、
                            // create_box_enumerationの時点でエラー投げる
                            throw ex;
                        }
                    }
                    finally
                    {
                        // This runs in finally, so it follows the try whether or not an exception
                        // was caught. The flag keeps it from reading a failed enumeration. When a
                        // 400 or 401 error is rethrown, the block still runs, skips its work, and
                        // the exception continues.
                        if (!isError1)
                        {
                            req_get1.enumeration = res_create1.enumeration;

                            do
                            {
                                // Polled every 300 ms until the list is ready. A single response
                                // carries every box of this type; there is no paging as in
                                // getUserList.
                                res_get = m_DocBoxC3.get_box_information(req_get1);

                                if (res_get.result == BoxResultCode.NOT_READY)
                                {
                                    Thread.Sleep(300);
                                }
                            }
                            while (res_get.result == BoxResultCode.NOT_READY);

                            // Destroyed as soon as the list has been read, before wrapping, so the
                            // next enumeration starts clean.
                            req_destroy1.enumeration = res_create1.enumeration;
                            m_DocBoxC3.destroy_box_enumeration(req_destroy1);

                            // This first list becomes the one the fax and stamp boxes are added
                            // to.
                            retVal = new BoxListValue(res_get);
                        }
                    }

                    // boxtype=1(FAXボックス)
                    req_create1 = new create_box_enumerationRequest();
                    // New request and response objects are used for the fax enumeration instead of
                    // reusing the user-box ones.
                    req_create1.type = BOX_TYPE.FAX_BOX;
                    req_create1.range = 0;

                    res_create1 = new create_box_enumerationResponse();

                    // This flag plays the same role as isError1, for the fax enumeration.
                    bool isError2 = false;

                    try
                    {
                        do
                        {
                            res_create1 = m_DocBoxC3.create_box_enumeration(req_create1);
                            if (res_create1.result == BoxResultCode.BUSY_STATE)
                            {
                                Thread.Sleep(TimeSpan.FromSeconds(5));
                            }
                        }
                        while (res_create1.result == BoxResultCode.BUSY_STATE);
                    }
                    catch (Exception ex)
                    {
                        isError2 = true;

                        if (ex.Message.Contains("401") || ex.Message.Contains("400"))
                        {
                            // FDWは boxList.Boxes(1) で落ちる時があるので、
                            // create_box_enumerationの時点でエラー投げる
                            throw ex;
                        }
                    }
                    finally
                    {
                        if (!isError2)
                        {
                            // A fresh request is built so the fax read does not carry the user-box
                            // enumeration id.
                            req_get1 = new get_box_informationRequest();
                            req_get1.enumeration = res_create1.enumeration;

                            do
                            {
                                res_get = m_DocBoxC3.get_box_information(req_get1);

                                if (res_get.result == BoxResultCode.NOT_READY)
                                {
                                    Thread.Sleep(300);
                                }
                            }
                            while (res_get.result == BoxResultCode.NOT_READY);

                            req_destroy1 = new destroy_box_enumerationRequest();
                            req_destroy1.enumeration = res_create1.enumeration;
                            m_DocBoxC3.destroy_box_enumeration(req_destroy1);

                            BoxListValue bl = new BoxListValue(res_get);

                            // Created here when the user-box step failed, so fax boxes can still
                            // be returned on their own.
                            if (retVal == null)
                            {
                                retVal = new BoxListValue();
                            }

                            // Fax boxes are appended after the user boxes, in the order the device
                            // listed them.
                            foreach (BoxValue boxData in bl.Boxes)
                            {
                                retVal.Addbox(boxData);
                            }
                        }
                    }

                    // Stamp boxes are listed only when the constructor found support for them.
                    if (m_isStampBoxSupported)
                    {
                        // boxtype=7(Stampボックス)
                        req_create1 = new create_box_enumerationRequest();
                        req_create1.type = BOX_TYPE.STAMP_BOX;
                        req_create1.range = 0;

                        res_create1 = new create_box_enumerationResponse();

                        bool isError3 = false;
                        try
                        {
                            do
                            {
                                res_create1 = m_DocBoxC3.create_box_enumeration(req_create1);
                                if (res_create1.result == BoxResultCode.BUSY_STATE)
                                {
                                    Thread.Sleep(TimeSpan.FromSeconds(5));
                                }
                            }
                            while (res_create1.result == BoxResultCode.BUSY_STATE);
                        }
                        catch (Exception ex)
                        {
                            isError3 = true;

                            if (ex.Message.Contains("401") || ex.Message.Contains("400"))
                            {
                                // FDWは boxList.Boxes(1) で落ちる時があるので、
                                // create_box_enumerationの時点でエラー投げる
                                throw ex;
                            }
                        }
                        finally
                        {
                            if (!isError3)
                            {
                                req_get1 = new get_box_informationRequest();
                                req_get1.enumeration = res_create1.enumeration;

                                do
                                {
                                    res_get = m_DocBoxC3.get_box_information(req_get1);

                                    if (res_get.result == BoxResultCode.NOT_READY)
                                    {
                                        Thread.Sleep(300);
                                    }
                                }
                                while (res_get.result == BoxResultCode.NOT_READY);

                                req_destroy1 = new destroy_box_enumerationRequest();
                                req_destroy1.enumeration = res_create1.enumeration;
                                m_DocBoxC3.destroy_box_enumeration(req_destroy1);

                                BoxListValue bl = new BoxListValue(res_get);

                                if (retVal == null)
                                {
                                    retVal = new BoxListValue();
                                }

                                foreach (BoxValue boxData in bl.Boxes)
                                {
                                    // For each stamp box a separate document enumeration runs,
                                    // with the logout and relogin cycle in getDocList. The first
                                    // document provides the name and stamp details.
                                    DocumentListValue lstDocs = getDocList(BoxKind.stamp_box, boxData.BoxNumber.ToString(), boxData.BoxPassword);

                                    if (lstDocs != null && lstDocs.Documents.Count > 0)
                                    {
                                        DocumentValue doc = lstDocs.Documents[0];

                                        // A null document name becomes an empty string, so BoxName
                                        // is never null for stamp boxes.
                                        boxData.BoxName = doc.DocumentName != null ? doc.DocumentName : string.Empty;

                                        // DocumentCreated is split on '/' and must have at least
                                        // six fields, or indexing throws IndexOutOfRangeException.
                                        // Fields a/b/c/d/e/f become "a-b-c d:e:f", unpadded.
                                        string[] createdDate = doc.DocumentCreated.Split('/');

                                        boxData.StampBoxUploadDate = string.Format("{0}-{1}-{2} {3}:{4}:{5}",
                                            createdDate[0],
                                            createdDate[1],
                                            createdDate[2],
                                            createdDate[3],
                                            createdDate[4],
                                            createdDate[5]);

                                        // The document size is narrowed to int for BoxUsage. The
                                        // unchecked cast wraps values above int range.
                                        boxData.BoxUsage = (int)doc.DocumentSize;
                                        boxData.StampBoxDocumentResolution = doc.DocumentResolution.ToString();
                                        boxData.StampBoxDocumentColor = doc.DocumentColor.ToString();
                                        boxData.StampBoxStoringSize = doc.DocumentPageSize;
                                        boxData.StampBoxDocumentType = doc.OrginalDataType;
                                    }
                                    else
                                    {
                                        // A stamp box without documents is still listed, with an
                                        // empty name.
                                        boxData.BoxName = string.Empty;
                                    }

                                    retVal.Addbox(boxData);
                                }
                            }
                        }
                    }

                    break;

                default:
                    // Unknown devices get null, not an empty list.
                    retVal = null;
                    break;
            }
            return retVal;
        }

        public BoxValue getBoxAttribute(BoxKind boxKind, string boxNumber, string boxPassword)
        {
            // WC2 delegates to its helper. On WC3, user and fax boxes read their details from the
            // device, stamp boxes get a minimal value, and other kinds get an empty value.
            BoxValue retVal;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    retVal = m_DocBoxC2.getBoxAttribute(m_devUser, m_devPasswd, boxKind, boxNumber, boxPassword);
                    break;

                case DeviceType.typeWC3:
                    if (boxKind == BoxKind.user_box || boxKind == BoxKind.fax_box)
                    {
                        get_detail_box_informationRequest req_get = new get_detail_box_informationRequest();
                        // A single identification entry is sent, so the detail entry is read from
                        // index 0 of the response.
                        req_get.identification_information = new BOX_IDENTIFICATION_INFORMATION_ENTRY[1];
                        req_get.identification_information[0] = new BOX_IDENTIFICATION_INFORMATION_ENTRY();

                        switch (boxKind)
                        {
                            case BoxKind.user_box:
                                req_get.identification_information[0].type = BOX_TYPE.USER_BOX;
                                break;

                            case BoxKind.fax_box:
                                req_get.identification_information[0].type = BOX_TYPE.FAX_BOX;
                                break;
                        }

                        // Int32.Parse throws FormatException for a non-numeric box number before
                        // any request is sent.
                        req_get.identification_information[0].number = Int32.Parse(boxNumber);
                        req_get.identification_information[0].password = boxPassword;

                        get_detail_box_informationResponse res_get;
                        do
                        {
                            res_get = m_DocBoxC3.get_detail_box_information(req_get);
                            if (res_get.result == BoxResultCode.BUSY_STATE)
                            {
                                Thread.Sleep(TimeSpan.FromSeconds(5));
                            }
                        }
                        while (res_get.result == BoxResultCode.BUSY_STATE);

                        // A missing box raises DocumentBoxDeleted. Other results fall through to
                        // read the detail entry.
                        if (res_get.result == BoxResultCode.SPECIFIED_BOX_DOES_NOT_EXIT)
                        {
                            throw new DocBoxControllerException(OperationStatusInfo.DocumentBoxDeleted);
                        }

                        // The device quota is divided by 1024, the inverse of the multiplication
                        // in createBox and modifyBox. Example: 30720 becomes 30, and integer
                        // division drops any remainder.
                        res_get.detail_information[0].quota_size = res_get.detail_information[0].quota_size / 1024;

                        retVal = new BoxValue(res_get.detail_information[0]);
                    }
                    else if (boxKind == BoxKind.stamp_box)
                    {
                        // 作成済みDOCをチェックする際に必要な情報のみ作成
                        retVal = new BoxValue();
                        retVal.BoxType = BoxKind.stamp_box;
                        // Parse throws for non-numeric input here as well; only the type and the
                        // number are filled in.
                        retVal.BoxNumber = Int32.Parse(boxNumber);
                    }
                    else
                    {
                        // Other kinds, such as the polling and confirmation boxes, get an empty
                        // BoxValue without a device call.
                        retVal = new BoxValue();
                    }

                    break;

                default:
                    retVal = null;
                    break;
            }
            return retVal;
        }

        public PollingBoxValue getBoxAttribute(BoxKind boxKind, string boxNumber)
        {
            // This overload returns the fax polling box settings; boxKind and boxNumber are not
            // read. Unknown devices get a default PollingBoxValue.
            PollingBoxValue retVal = new PollingBoxValue();

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    bool delsetting = m_DocBoxC2.getBoxAttribute(m_devUser, m_devPasswd);
                    // WC2 only reports the delete setting, as a bool mapped to on or off.
                    // OverWrite keeps its default.
                    retVal.DeleteSetting = delsetting ? ON_OFF_TYPE.on : ON_OFF_TYPE.off;
                    break;

                case DeviceType.typeWC3:
                    // The request is sent with no fields set, and the response has a single
                    // information entry.
                    get_pollingbox_informationRequest req_get = new get_pollingbox_informationRequest();
                    get_pollingbox_informationResponse res_get;
                    do
                    {
                        res_get = m_DocBoxC3.get_pollingbox_information(req_get);
                        if (res_get.result == BoxResultCode.BUSY_STATE)
                        {
                            Thread.Sleep(TimeSpan.FromSeconds(5));
                        }
                    }
                    while (res_get.result == BoxResultCode.BUSY_STATE);

                    // WC3 also returns the overwrite setting, which modifyFaxSendBox can send
                    // back.
                    retVal.DeleteSetting = res_get.information.delete_setting;
                    retVal.OverWrite = res_get.information.over_write;
                    break;
            }

            return retVal;
        }

        public BoxValue createBox
        (
            BoxKind boxKind,
            string boxName,
            string boxNameKana,
            string boxNumber,
            string boxOwnerId,
            BoxSecurity securityOption,
            string boxPassword,
            int autoDelete,
            int diskQuota,
            ON_OFF_TYPE overwrite,
            OWNER_TYPE boxOwnerType,
            string subAddress,
            ON_OFF_TYPE boxDeleteAfterPrint,
            bool boxDeleteAfterPrintSpecified,
            string domain
        )
        {
            // A box number of "0" is first replaced by the lowest free number. On WC3 getBoxMinNo
            // returns 0, so the number stays 0 and numberSpecified below becomes false, which
            // leaves the choice to the device. Non-numeric input throws FormatException.
            boxNumber = adjustBoxNum(boxNumber, boxKind);
            BoxValue retVal;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:

                    // A null password is turned into an empty string before the WC2 call.
                    if (string.IsNullOrEmpty(boxPassword))
                    {
                        boxPassword = string.Empty;
                    }

                    retVal = m_DocBoxC2.createBox(m_devUser, m_devPasswd, boxKind, boxName, boxNameKana, boxNumber, boxOwnerId, securityOption, boxPassword, autoDelete, diskQuota);

                    // On WC2, when the device is not in authentication mode and a private box was
                    // asked for, the new box is modified at once with the same values and
                    // ChangePasswordFlg false. That result replaces the creation result, and the
                    // check costs one SNMP read.
                    if (!IsAuthenticationMode() && (securityOption == BoxSecurity.@private))
                    {
                        retVal = m_DocBoxC2.modifyBox
                                 (
                                 m_devUser, m_devPasswd, boxKind,
                                 boxNumber, boxPassword, boxName, boxNameKana, boxNumber, boxOwnerId,
                                 BoxSecurity.@private, boxPassword, ChangePasswordFlg.@false, autoDelete, diskQuota
                                 );
                    }
                    break;

                case DeviceType.typeWC3:

                    add_boxRequest req_add = new add_boxRequest();

                    // Only user and fax kinds are mapped. Any other kind leaves the request type
                    // at its default.
                    switch (boxKind)
                    {
                        case BoxKind.user_box:
                            req_add.type = BOX_TYPE.USER_BOX;
                            break;

                        case BoxKind.fax_box:
                            req_add.type = BOX_TYPE.FAX_BOX;
                            break;
                    }

                    BOX_INFORMATION_ENTRY[] infos = new BOX_INFORMATION_ENTRY[1];

                    infos[0] = new BOX_INFORMATION_ENTRY();
                    infos[0].common = new BOX_COMMON_ENTRY();

                    // All fields go into this separate entry, which replaces infos[0].common
                    // further down.
                    BOX_COMMON_ENTRY boxCommon = new BOX_COMMON_ENTRY();

                    boxCommon.name = boxName;
                    boxCommon.number = Int32.Parse(boxNumber);
                    // A number of 0 marks the element as not specified, so the device picks the
                    // number.
                    boxCommon.numberSpecified = boxCommon.number != 0;
                    boxCommon.owner = boxOwnerId;

                    // The owner type is sent only with a non-empty owner. The domain is set
                    // regardless.
                    if(string.IsNullOrEmpty(boxCommon.owner))
                    {
                        boxCommon.owner_typeSpecified = false;
                    }
                    else
                    {
                        boxCommon.owner_typeSpecified = true;
                        boxCommon.owner_type = boxOwnerType;
                    }


                    boxCommon.owner_domain = domain;

                    // Only private and public are mapped. Any other option leaves the default
                    // permission but still marks it specified.
                    switch (securityOption)
                    {
                        case BoxSecurity.@private:
                            boxCommon.permission_setting = BOX_PERMISSION_SETTING_TYPE.only_owner;
                            break;

                        case BoxSecurity.@public:
                            boxCommon.permission_setting = BOX_PERMISSION_SETTING_TYPE.all_user;
                            break;
                    }

                    boxCommon.permission_settingSpecified = true;
                    boxCommon.type = req_add.type;
                    boxCommon.typeSpecified = true;
                    infos[0].common = boxCommon;

                    // A positive autoDelete turns automatic deletion on with that storage period.
                    // Zero or a negative value turns it off and leaves the period at its default.
                    // Example: 7 gives on with 7; 0 gives off.
                    if (autoDelete > 0)
                    {
                        infos[0].auto_document_delete = ON_OFF_TYPE.on;
                        infos[0].storage_period = autoDelete;
                    }
                    else
                    {
                        infos[0].auto_document_delete = ON_OFF_TYPE.off;
                    }

                    infos[0].over_write = overwrite;
                    // The quota goes to the device multiplied by 1024, so 30 becomes 30720. The
                    // int multiplication wraps silently for very large inputs.
                    infos[0].quota_size = diskQuota * 1024;

                    // A null password is sent as an empty string.
                    if (String.IsNullOrEmpty(boxPassword))
                    {
                        infos[0].password = String.Empty;
                    }
                    else
                    {
                        infos[0].password = boxPassword;
                    }

                    req_add.information = infos;

                    // Fax boxes omit the auto-delete, overwrite, quota and storage fields, so
                    // those arguments have no effect for them. A sub-address is sent only when it
                    // is non-empty. User boxes send all four fields.
                    if (req_add.type == BOX_TYPE.FAX_BOX)
                    {
                        infos[0].auto_document_deleteSpecified = false;
                        infos[0].over_writeSpecified = false;
                        infos[0].quota_sizeSpecified = false;
                        infos[0].storage_periodSpecified = false;

                        if (!String.IsNullOrEmpty(subAddress))
                        {
                            infos[0].sub_address = subAddress;
                        }
                    }
                    else
                    {
                        infos[0].auto_document_deleteSpecified = true;
                        infos[0].over_writeSpecified = true;
                        infos[0].quota_sizeSpecified = true;
                        infos[0].storage_periodSpecified = true;
                    }

                    // Delete-after-print is sent only when the caller marks it specified.
                    // Otherwise boxDeleteAfterPrint is ignored.
                    infos[0].delete_after_printedSpecified = boxDeleteAfterPrintSpecified;

                    if (boxDeleteAfterPrintSpecified)
                    {
                        infos[0].delete_after_printed = boxDeleteAfterPrint;
                    }

                    add_boxResponse res_add;

                    // add_box is retried every 5 seconds without a limit while the device is busy.
                    do
                    {
                        res_add = m_DocBoxC3.add_box(req_add);

                        if (res_add.result == BoxResultCode.BUSY_STATE)
                        {
                            Thread.Sleep(TimeSpan.FromSeconds(5));
                        }
                    }
                    while (res_add.result == BoxResultCode.BUSY_STATE);

                    // Known failure codes become DocBoxControllerException with a matching status.
                    // Any other final result, including error codes not listed here, is treated as
                    // success.
                    if (res_add.result == BoxResultCode.BOX_DUPLICATION)
                    {
                        throw new DocBoxControllerException(OperationStatusInfo.CreateBoxNumberDuplicatedWC3);
                    }
                    else if (res_add.result == BoxResultCode.SAME_BOX_NAME_EXIT)
                    {
                        throw new DocBoxControllerException(OperationStatusInfo.CreateBoxNameDuplicated);
                    }
                    else if (res_add.result == BoxResultCode.CREATE_OVER)
                    {
                        throw new DocBoxControllerException(OperationStatusInfo.BoxMaxCountReached);
                    }
                    else if (res_add.result == BoxResultCode.SAME_SUB_ADRESS_EXIT)
                    {
                        throw new DocBoxControllerException(OperationStatusInfo.CreateReceiverIdDuplicated);
                    }
                    else if (res_add.result == BoxResultCode.NOT_HAVE_AUTHORITY)
                    {
                        throw new DocBoxControllerException(OperationStatusInfo.SetNotHaveAuthority);
                    }
                    else if (res_add.result == BoxResultCode.AUTHENTICATION_ERROR)
                    {
                        throw new DocBoxControllerException(OperationStatusInfo.AuthenticationError);
                    }
                    else if (res_add.result == BoxResultCode.SETTING_VALUE_ERROR)
                    {
                        throw new DocBoxControllerException(OperationStatusInfo.InvalidInputData);
                    }

                    // WC3 returns an empty BoxValue rather than the created box, so callers must
                    // read the list again to see it.
                    retVal = new BoxValue();
                    break;

                default:
                    retVal = null;
                    break;
            }
            return retVal;
        }

        public int getBoxMinNo(BoxKind boxKind)
        {
            // Only WC2 asks the device.
            int retVal;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    BOX_FREE_MIN_NO box = m_DocBoxC2.getBoxMinNo(m_devUser, m_devPasswd, boxKind);
                    // The number comes back as text inside BoxBaseInfo and is parsed, so a
                    // non-numeric value throws FormatException.
                    retVal = int.Parse(box.BoxBaseInfo.BoxNumber);
                    break;

                case DeviceType.typeWC3:
                    retVal = 0; // 未使用なので、適当な値を返す
                    break;

                default:
                    retVal = 0;
                    break;
            }

            return retVal;
        }

        public int getUserBoxMaxQuotaSize(string boxNumber)
        {
            // Returns the maximum quota in the same unit as createBox's diskQuota. WC2 returns a
            // fixed value, and unknown devices return 0.
            int retVal;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    retVal = 30000; // = 30MB
                    break;

                case DeviceType.typeWC3:
                    // Parse throws for non-numeric input. A positive number asks about that box,
                    // and 0 or less leaves the number unspecified.
                    int number = Int32.Parse(boxNumber);
                    get_user_box_maximum_quota_sizeRequest req_get = new get_user_box_maximum_quota_sizeRequest();
                    req_get.number = number;
                    req_get.numberSpecified = number > 0;

                    get_user_box_maximum_quota_sizeResponse res_get;
                    do
                    {
                        res_get = m_DocBoxC3.get_user_box_maximum_quota_size(req_get);
                        if (res_get.result == BoxResultCode.BUSY_STATE)
                        {
                            Thread.Sleep(TimeSpan.FromSeconds(5));
                        }
                    }
                    while (res_get.result == BoxResultCode.BUSY_STATE);

                    // The device size is divided by 1024, the unit createBox multiplies back.
                    // Example: 512000 gives 500.
                    retVal = res_get.size / 1024;

                    // NOT_HAVE_AUTHORITY overrides the computed size with -1, so callers can tell
                    // it apart from a real size.
                    if (res_get.result == BoxResultCode.NOT_HAVE_AUTHORITY)
                    {
                        retVal = -1;
                    }

                    break;

                default:
                    retVal = 0;
                    break;
            }

            return retVal;
        }

        public bool forceRemoveAllBox(BoxKindWithAll boxKind, CallBack callback)
        {
            // This overload does nothing on any device and reports true.
            return true;
        }

        public BOX_REMOVED_LIST forceRemoveAllBox(BoxListValue removeBoxList, CallBack callback)
        {
            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                case DeviceType.typeWC3:
                    // The helper object is given this controller, the list and the callback.
                    // Without a callback the removal runs here and its result is returned. With a
                    // callback the method returns null right after creating the object.
                    ForceRemoveAllBoxThread forceRemoveAllBoxThread = new ForceRemoveAllBoxThread(this, removeBoxList, callback);

                    if (callback == null)
                    {
                        return forceRemoveAllBoxThread.ForceRemoveAllBox();
                    }
                    break;
            }

            return null;
        }

        public BOX_REMOVED_LIST removeBox(BoxListValue boxList)
        {
            // Box removal in one request per device generation. Unknown devices get null.
            BOX_REMOVED_LIST retVal;
            int i = 0;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    removeBoxList wc2_boxList = new removeBoxList();
                    // The array is sized from the list. The shared index i fills it in the list's
                    // order.
                    BoxInfo[] infos = new BoxInfo[boxList.Boxes.Count];

                    foreach (BoxValue box in boxList.Boxes)
                    {
                        infos[i] = new BoxInfo();
                        infos[i].BoxKind = box.BoxType;
                        infos[i].BoxNumber = box.BoxNumber.ToString();
                        infos[i].BoxPassword = box.BoxPassword;
                        i++;
                    }

                    wc2_boxList.BoxInfo = infos;

                    // WC2 removes every listed box in one helper call.
                    retVal = m_DocBoxC2.removeBox(m_devUser, m_devPasswd, wc2_boxList);
                    break;

                case DeviceType.typeWC3:

                    delete_boxRequest req_delete = new delete_boxRequest();              
                    // WC3 also removes every listed box in one request, and per-box failures come
                    // back in error_information.
                    req_delete.identification_information = new BOX_IDENTIFICATION_INFORMATION_ENTRY[boxList.Boxes.Count];

                    foreach (BoxValue box in boxList.Boxes)
                    {
                        req_delete.identification_information[i] = new BOX_IDENTIFICATION_INFORMATION_ENTRY();

                        switch (box.BoxType)
                        {
                            case BoxKind.user_box:
                                req_delete.identification_information[i].type = BOX_TYPE.USER_BOX;
                                break;

                            case BoxKind.fax_box:
                                req_delete.identification_information[i].type = BOX_TYPE.FAX_BOX;
                                break;

                            // Polling and confirmation kinds leave the type unset but are still
                            // sent with their number and password.
                            case BoxKind.fax_polling_box:
                            case BoxKind.fax_confirmation_box:
                                break;
                        }

                        req_delete.identification_information[i].number = box.BoxNumber;
                        req_delete.identification_information[i].password = box.BoxPassword;
                        i++;
                    }

                    delete_boxResponse res_delete;

                    do
                    {
                        res_delete = m_DocBoxC3.delete_box(req_delete);

                        if (res_delete.result == BoxResultCode.BUSY_STATE)
                        {
                            Thread.Sleep(TimeSpan.FromSeconds(5));
                        }
                    }
                    while (res_delete.result == BoxResultCode.BUSY_STATE);

                    // The result is never null on WC3. RemoveInfo stays null when every box was
                    // removed and lists only failed boxes otherwise.
                    retVal = new BOX_REMOVED_LIST();

                    if (res_delete.error_information != null && res_delete.error_information.Length > 0)
                    {
                        i = 0;

                        retVal.RemoveInfo = new REMOVE_INFO[res_delete.error_information.Length];
                        foreach (BOX_ID_ERROR_INFORMATION_ENTRY item in res_delete.error_information)
                        {
                            retVal.RemoveInfo[i] = new REMOVE_INFO();
                            retVal.RemoveInfo[i].BoxBaseInfo = new BoxBaseInfo();

                            // Only user and fax types are mapped back. Other types leave BoxKind
                            // at its default.
                            switch (item.box_id.type)
                            {
                                case BOX_TYPE.USER_BOX:
                                    retVal.RemoveInfo[i].BoxBaseInfo.BoxKind = BoxKind.user_box;
                                    break;

                                case BOX_TYPE.FAX_BOX:
                                    retVal.RemoveInfo[i].BoxBaseInfo.BoxKind = BoxKind.fax_box;
                                    break;
                            }

                            retVal.RemoveInfo[i].BoxBaseInfo.BoxNumber = item.box_id.number.ToString();

                            // Device codes become numeric strings: for example BOX_IS_LOCKED gives
                            // "36" and a missing box gives "35". Codes not listed leave
                            // RemoveResult null.
                            switch (item.result)
                            {
                                case BoxResultCode.AUTHENTICATION_ERROR:
                                    retVal.RemoveInfo[i].RemoveResult = "3";
                                    break;

                                case BoxResultCode.BOX_IS_LOCKED:
                                    retVal.RemoveInfo[i].RemoveResult = "36";
                                    break;

                                case BoxResultCode.SPECIFIED_BOX_DOES_NOT_EXIT:
                                    retVal.RemoveInfo[i].RemoveResult = "35";
                                    break;

                                case BoxResultCode.INVALID_CHARACTER:
                                    retVal.RemoveInfo[i].RemoveResult = "6";
                                    break;

                                case BoxResultCode.SAME_BOXNAME_BOXNO_PASSWORD:
                                    retVal.RemoveInfo[i].RemoveResult = "2";
                                    break;

                                case BoxResultCode.BUSY_STATE:
                                    retVal.RemoveInfo[i].RemoveResult = "22";
                                    break;
                            }

                            i++;
                        }
                    }

                    break;

                default:
                    retVal = null;
                    break;
            }

            return retVal;
        }

        public BoxValue modifyBox(BoxKind boxKind, string oldBoxNumber, string oldBoxPassword,
                                  string boxName, string boxNameKana, string boxNumber,
                                  string boxOwnerId, BoxSecurity securityOption, string boxPassword,
                                  ChangePasswordFlg changePassword, int autoDelete, int diskQuota,
                                  ON_OFF_TYPE overwrite, OWNER_TYPE ownerType, string subAddress,
                                  ON_OFF_TYPE boxDeleteAfterPrint, bool boxDeleteAfterPrintSpecified,
                                  string domain
            )
        {

            // WC2 passes both the old and the new identity to its helper. WC3 builds a single
            // update entry.
            BoxValue retVal;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:

                    retVal = m_DocBoxC2.modifyBox(m_devUser, m_devPasswd, boxKind, oldBoxNumber, oldBoxPassword, boxName, boxNameKana, boxNumber, boxOwnerId, securityOption, boxPassword, changePassword, autoDelete, diskQuota);
                    break;

                case DeviceType.typeWC3:

                    update_box_informationRequest req_update = new update_box_informationRequest();
                    req_update.information = new BOX_UPDATE_INFORMATION_ENTRY[1];
                    req_update.information[0] = new BOX_UPDATE_INFORMATION_ENTRY();
                    req_update.information[0].identification = new BOX_IDENTIFICATION_INFORMATION_ENTRY();

                    // The box is found by its old number and old password. The new values go into
                    // the information entry below.
                    req_update.information[0].identification.number = Int32.Parse(oldBoxNumber);
                    req_update.information[0].identification.password = oldBoxPassword;

                    // Polling and confirmation kinds leave the identification type unset.
                    switch (boxKind)
                    {
                        case BoxKind.user_box:
                            req_update.information[0].identification.type = BOX_TYPE.USER_BOX;
                            break;

                        case BoxKind.fax_box:
                            req_update.information[0].identification.type = BOX_TYPE.FAX_BOX;
                            break;

                        case BoxKind.fax_polling_box:
                        case BoxKind.fax_confirmation_box:
                            break;
                    }

                    req_update.information[0].information = new BOX_INFORMATION_ENTRY();
                    req_update.information[0].information.common = new BOX_COMMON_ENTRY();
                    req_update.information[0].information.common.name = boxName;
                    // The new number is always marked specified, unlike in createBox, so 0 is sent
                    // as a real value. Parse throws for non-numeric input.
                    req_update.information[0].information.common.number = Int32.Parse(boxNumber);
                    req_update.information[0].information.common.numberSpecified = true;

                    // The owner type and domain are sent only with a non-empty owner. The owner
                    // itself is always set, so an empty owner is sent as empty.
                    if (string.IsNullOrEmpty(boxOwnerId))
                    {
                        req_update.information[0].information.common.owner_typeSpecified = false;                   
                    }
                    else
                    {
                        req_update.information[0].information.common.owner_typeSpecified = true;
                        req_update.information[0].information.common.owner_type = ownerType;
                        req_update.information[0].information.common.owner_domain = domain;
                    }

                    req_update.information[0].information.common.owner = boxOwnerId;


                    switch (securityOption)
                    {
                        case BoxSecurity.@private:
                            req_update.information[0].information.common.permission_setting = BOX_PERMISSION_SETTING_TYPE.only_owner;
                            break;

                        case BoxSecurity.@public:
                            req_update.information[0].information.common.permission_setting = BOX_PERMISSION_SETTING_TYPE.all_user;
                            break;
                    }

                    req_update.information[0].information.common.permission_settingSpecified = true;
                    // The information type copies the identification type, so this call cannot
                    // change a box's kind.
                    req_update.information[0].information.common.type = req_update.information[0].identification.type;

                    // When the password is not being changed, the old password is sent again as
                    // the new one.
                    if (changePassword == ChangePasswordFlg.@true)
                    {
                        req_update.information[0].information.password = boxPassword;
                    }
                    else
                    {
                        req_update.information[0].information.password = oldBoxPassword;
                    }

                    // Quota, auto-delete and overwrite are sent only for user boxes, and fax boxes
                    // get at most a sub-address. Other kinds send only the common fields.
                    if (boxKind == BoxKind.user_box)
                    {
                        req_update.information[0].information.quota_size = diskQuota * 1024;
                        req_update.information[0].information.quota_sizeSpecified = true;

                        // Zero turns auto-delete off with period 0. Any other value, negative
                        // included, turns it on with that period. In createBox, by contrast, only
                        // positive values turn it on.
                        if (autoDelete == 0)
                        {
                                req_update.information[0].information.auto_document_delete = ON_OFF_TYPE.off;
                                req_update.information[0].information.storage_period = 0;
                        }
                        else
                        {
                                req_update.information[0].information.auto_document_delete = ON_OFF_TYPE.on;
                                req_update.information[0].information.storage_period = autoDelete;
                        }

                        req_update.information[0].information.auto_document_deleteSpecified = true;
                        req_update.information[0].information.storage_periodSpecified = true;
                        req_update.information[0].information.over_write = overwrite;
                        req_update.information[0].information.over_writeSpecified = true;
                    }
                    else if (boxKind == BoxKind.fax_box)
                    {
                        if (!String.IsNullOrEmpty(subAddress))
                        {
                            req_update.information[0].information.sub_address = subAddress;
                        }
                    }

                    // As in createBox, delete-after-print is included only when marked specified.
                    req_update.information[0].information.delete_after_printedSpecified = boxDeleteAfterPrintSpecified;

                    if (boxDeleteAfterPrintSpecified)
                    {
                        req_update.information[0].information.delete_after_printed = boxDeleteAfterPrint;
                    }

                    update_box_informationResponse res_update;

                    do
                    {
                            res_update = m_DocBoxC3.update_box_information(req_update);

                            if (res_update.result == BoxResultCode.BUSY_STATE)
                            {
                                Thread.Sleep(TimeSpan.FromSeconds(5));
                            }
                    }
                    while (res_update.result == BoxResultCode.BUSY_STATE);

                    // INVALID_INPUT raises only when one of its detail entries reports
                    // SAME_BOXNAME_BOXNO_PASSWORD. Other INVALID_INPUT details, and results not
                    // listed here, return normally.
                    switch (res_update.result)
                    {
                        case BoxResultCode.INVALID_INPUT:

                            foreach (BOX_COMMON_ERROR_INFORMATION_ENTRY item in res_update.error_information)
                            {
                                if (item.result == BoxResultCode.SAME_BOXNAME_BOXNO_PASSWORD)
                                {
                                    throw new DocBoxControllerException(OperationStatusInfo.EditBoxNumberDuplicatedWC3);
                                }
                            }

                            break;

                        case BoxResultCode.SPECIFIED_BOX_DOES_NOT_EXIT:
                            throw new DocBoxControllerException(OperationStatusInfo.DocumentBoxDeleted);

                        case BoxResultCode.BOX_DUPLICATION:
                            throw new DocBoxControllerException(OperationStatusInfo.CreateBoxNumberDuplicatedWC3);

                        case BoxResultCode.SAME_SUB_ADRESS_EXIT:
                            throw new DocBoxControllerException(OperationStatusInfo.CreateReceiverIdDuplicated);

                        case BoxResultCode.CREATE_OVER:
                            throw new DocBoxControllerException(OperationStatusInfo.BoxMaxCountReached);
                    }

                    // WC3 returns an empty BoxValue. The modified box is not read back.
                    retVal = new BoxValue();
                    break;

                default:
                    retVal = null;
                    break;
            }
            return retVal;
        }

        public BoxValue modifyFaxSendBox(BoxKind boxKind, PollingBoxValue pollingBox)
        {
            // Updates the fax polling box settings. WC2 accepts only the delete flag, while WC3
            // takes both the delete and overwrite settings; boxKind is only forwarded on WC2.
            BoxValue retVal;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:

                    if (pollingBox.DeleteSetting == ON_OFF_TYPE.on)
                    {
                        retVal = m_DocBoxC2.modifyFaxSendBox(m_devUser, m_devPasswd, boxKind, FaxSendBoxDocDeleteFlg.@true);
                    }
                    else
                    {
                        retVal = m_DocBoxC2.modifyFaxSendBox(m_devUser, m_devPasswd, boxKind, FaxSendBoxDocDeleteFlg.@false);
                    }

                    break;

                case DeviceType.typeWC3:

                    update_pollingbox_informationRequest req_update = new update_pollingbox_informationRequest();
                    req_update.information = new POLLINGBOX_INFORMATION_ENTRY();
                    req_update.information.delete_setting = pollingBox.DeleteSetting;
                    // The overwrite setting is always marked specified, so the value from
                    // getBoxAttribute should be passed back unchanged when it is not meant to
                    // change.
                    req_update.information.over_write = pollingBox.OverWrite;
                    req_update.information.over_writeSpecified = true;
                    update_pollingbox_informationResponse res_update;

                    do
                    {
                        res_update = m_DocBoxC3.update_pollingbox_information(req_update);
                        if (res_update.result == BoxResultCode.BUSY_STATE)
                        {
                            Thread.Sleep(TimeSpan.FromSeconds(5));
                        }
                    }
                    while (res_update.result == BoxResultCode.BUSY_STATE);

                    // Only this code raises. Any other final result is treated as success.
                    if (res_update.result == BoxResultCode.SAME_BOXNAME_BOXNO_PASSWORD)
                    {
                        throw new DocBoxControllerException(OperationStatusInfo.EditBoxNumberDuplicatedWC3);
                    }

                    retVal = new BoxValue();
                    break;

                default:
                    retVal = null;
                    break;
            }

            return retVal;
        }

        public DocumentListValue getDocList(BoxKind boxKind, string boxNumber, string boxPassword)
        {
            // On WC3 user, fax and stamp boxes use the box enumeration, the confirmation box has
            // its own enumeration, and every other kind uses the polling-box enumeration.
            DocumentListValue retVal;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    // WC2 lists the documents in one helper call.
                    retVal = m_DocBoxC2.getDocList(m_devUser, m_devPasswd, boxKind, boxNumber, boxPassword);
                    break;

                case DeviceType.typeWC3:

                    switch (boxKind)
                    {
                        case BoxKind.user_box:
                        case BoxKind.fax_box:
                        case BoxKind.stamp_box:

                            create_document_enumerationRequest req_create = new create_document_enumerationRequest();
                            req_create.identification_information = new BOX_IDENTIFICATION_INFORMATION_ENTRY();
                            // Parse throws FormatException for non-numeric box numbers before any
                            // request.
                            req_create.identification_information.number = int.Parse(boxNumber);

                            switch (boxKind)
                            {
                                case BoxKind.user_box:
                                    req_create.identification_information.type = BOX_TYPE.USER_BOX;
                                    break;

                                case BoxKind.fax_box:
                                    req_create.identification_information.type = BOX_TYPE.FAX_BOX;
                                    break;

                                case BoxKind.stamp_box:
                                    req_create.identification_information.type = BOX_TYPE.STAMP_BOX;
                                    break;
                            }

                            req_create.identification_information.password = boxPassword;
                            req_create.range = 0;
                            create_document_enumerationResponse res_create;

                            do
                            {
                                // Every attempt first logs out, runs the full SNMP user-level
                                // check and logs in again with the stored credentials, so every
                                // busy retry also renews the WC3 token. GetUserLevel returns only
                                // User or Administrator, so the login always runs, and a
                                // DeviceControllerException from it reaches the caller.
                                logout();
                                UserLevelType userLevel = GetUserLevel();
                                if (userLevel == UserLevelType.User || userLevel == UserLevelType.Administrator)
                                { 
                                    login(m_devUser,m_devPasswd,true);
                                }
                                res_create = m_DocBoxC3.create_document_enumeration(req_create);
                                if (res_create.result == BoxResultCode.BUSY_STATE)
                                {
                                    Thread.Sleep(TimeSpan.FromSeconds(5));
                                }
                            }
                            while (res_create.result == BoxResultCode.BUSY_STATE);

                            // A missing box raises DocumentBoxDeleted before the document
                            // information is read.
                            if (res_create.result == BoxResultCode.SPECIFIED_BOX_DOES_NOT_EXIT)
                            {
                                throw new DocBoxControllerException(OperationStatusInfo.DocumentBoxDeleted);
                            }

                            get_document_informationRequest req_get = new get_document_informationRequest();
                            req_get.enumeration = res_create.enumeration;
                            get_document_informationResponse res_get;

                            // Polled every 300 ms until the device has built the list.
                            do
                            {
                                res_get = m_DocBoxC3.get_document_information(req_get);
                                if (res_get.result == BoxResultCode.NOT_READY)
                                {
                                    Thread.Sleep(300);
                                }
                            }
                            while (res_get.result == BoxResultCode.NOT_READY);

                            // Destroyed before the dates are adjusted, so the enumeration is freed
                            // even if wrapping throws later.
                            destroy_document_enumerationRequest req_destroy = new destroy_document_enumerationRequest();
                            req_destroy.enumeration = res_create.enumeration;
                            m_DocBoxC3.destroy_document_enumeration(req_destroy);

                            if (res_get.document_information != null && res_get.document_information.Length > 0)
                            {
                                foreach (BOX_DOCUMENT_ENTRY item in res_get.document_information)
                                {
                                    // Register dates arrive with the year counted from 1900 and
                                    // the month counted from 0. They are adjusted in place: a
                                    // stored month of 0 becomes 1 and 11 becomes 12.
                                    item.common.register_date.year = item.common.register_date.year + 1900;
                                    item.common.register_date.month = item.common.register_date.month + 1;
                                }
                            }

                            retVal = new DocumentListValue(res_get);
                            break;

                        case BoxKind.fax_confirmation_box:

                            // The confirmation box enumeration takes no box identity. The same
                            // relogin cycle and date adjustment apply.
                            create_confirmationbox_document_enumerationRequest req_create_conf = new create_confirmationbox_document_enumerationRequest();
                            req_create_conf.range = 0;

                            create_confirmationbox_document_enumerationResponse res_create_conf;

                            do
                            {
                                logout();
                                UserLevelType userLevel = GetUserLevel();
                                if (userLevel == UserLevelType.User || userLevel == UserLevelType.Administrator)
                                {
                                    login(m_devUser, m_devPasswd, true);
                                }
                                res_create_conf = m_DocBoxC3.create_confirmationbox_document_enumeration(req_create_conf);
                                if (res_create_conf.result == BoxResultCode.BUSY_STATE)
                                {
                                    Thread.Sleep(TimeSpan.FromSeconds(5));
                                }
                            }
                            while (res_create_conf.result == BoxResultCode.BUSY_STATE);


                            get_confirmationbox_document_informationRequest req_get_conf = new get_confirmationbox_document_informationRequest();
                            req_get_conf.enumeration = res_create_conf.enumeration;
                            get_confirmationbox_document_informationResponse res_get_conf;

                            do
                            {
                                res_get_conf = m_DocBoxC3.get_confirmationbox_document_information(req_get_conf);
                                if (res_get_conf.result == BoxResultCode.NOT_READY)
                                {
                                    Thread.Sleep(300);
                                }
                            }
                            while (res_get_conf.result == BoxResultCode.NOT_READY);

                            destroy_confirmationbox_document_enumerationRequest req_destroy_conf = new destroy_confirmationbox_document_enumerationRequest();
                            req_destroy_conf.enumeration = res_create_conf.enumeration;
                            m_DocBoxC3.destroy_confirmationbox_document_enumeration(req_destroy_conf);

                            // Confirmation entries carry register_date directly, not under common
                            // as box documents do.
                            if (res_get_conf.document_information != null && res_get_conf.document_information.Length > 0)
                            {
                                foreach (CONFIRMATIONBOX_DOCUMENT_ENTRY item in res_get_conf.document_information)
                                {
                                    item.register_date.year = item.register_date.year + 1900;
                                    item.register_date.month = item.register_date.month + 1;
                                }
                            }

                            retVal = new DocumentListValue(res_get_conf);

                            break;

                        default:

                            // Every remaining kind, fax_polling_box included, is read through the
                            // polling-box enumeration, with the same relogin cycle and date
                            // adjustment.
                            create_pollingbox_document_enumerationRequest req_create_pl = new create_pollingbox_document_enumerationRequest();
                            req_create_pl.range = 0;
                            create_pollingbox_document_enumerationResponse res_create_pl;

                            do
                            {
                                logout();
                                UserLevelType userLevel = GetUserLevel();
                                if (userLevel == UserLevelType.User || userLevel == UserLevelType.Administrator)
                                {
                                    login(m_devUser, m_devPasswd, true);
                                }
                                res_create_pl = m_DocBoxC3.create_pollingbox_document_enumeration(req_create_pl);
                                if (res_create_pl.result == BoxResultCode.BUSY_STATE)
                                {
                                    Thread.Sleep(TimeSpan.FromSeconds(5));
                                }
                            }
                            while (res_create_pl.result == BoxResultCode.BUSY_STATE);

                            get_pollingbox_document_informationRequest req_get_pl = new get_pollingbox_document_informationRequest();
                            req_get_pl.enumeration = res_create_pl.enumeration;
                            get_pollingbox_document_informationResponse res_get_pl;

                            do
                            {
                                res_get_pl = m_DocBoxC3.get_pollingbox_document_information(req_get_pl);
                                if (res_get_pl.result == BoxResultCode.NOT_READY)
                                {
                                    Thread.Sleep(300);
                                }
                            }
                            while (res_get_pl.result == BoxResultCode.NOT_READY);

                            destroy_pollingbox_document_enumerationRequest req_destroy_pl = new destroy_pollingbox_document_enumerationRequest();
                            req_destroy_pl.enumeration = res_create_pl.enumeration;
                            m_DocBoxC3.destroy_pollingbox_document_enumeration(req_destroy_pl);

                            if (res_get_pl.document_information != null && res_get_pl.document_information.Length > 0)
                            {
                                foreach (BOX_DOCUMENT_ENTRY item in res_get_pl.document_information)
                                {
                                    item.common.register_date.year = item.common.register_date.year + 1900;
                                    item.common.register_date.month = item.common.register_date.month + 1;
                                }
                            }

                            // Unknown devices take the outer default and get null.
                            retVal = new DocumentListValue(res_get_pl);
                            break;
                    }

                    break;

                default:
                    retVal = null;
                    break;
            }

            return retVal;
        }

        public DocumentValue getDocAttribute
        (
            BoxKind boxKind,
            string boxNumber,
            string boxPassword,
            string documentName
        )
        {
            // Only WC2 reads document attributes from the device.
            DocumentValue retVal;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    retVal = m_DocBoxC2.getDocAttribute(m_devUser, m_devPasswd, boxKind, boxNumber, boxPassword, documentName);
                    break;

                // WC3 returns an empty DocumentValue without contacting the device.
                case DeviceType.typeWC3:
                    // not implemented
                    retVal = new DocumentValue();
                    break;

                default:
                    retVal = null;
                    break;
            }
            return retVal;
        }

        public DownloadFileListValue download(BoxKind boxKind, string boxNumber, string boxPassword, DocumentFormat imageType, string DownloadPath, string documentName, int pageNo, bool multiPage, Color_Type documentColor)
        {
            // Files are added to this list as they are written. curIndex numbers the per-page
            // output files from 1.
            DownloadFileListValue retVal = new DownloadFileListValue();
            int curIndex = 1;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    // Marked running before the job starts, so cancelDownload can switch it to
                    // Canceling while the status is polled.
                    dlStatus = DLStatus.Running;

                    DocumentFormat tmpType;

                    // A multi-page JPG request on WC2 is fetched as TIFF. Its JPEG pages are then
                    // cut out of the TIFF below, one file per page.
                    if (imageType == DocumentFormat.JPG && multiPage == true)
                    {
                        tmpType = DocumentFormat.TIFF;
                    }
                    else
                    {
                        tmpType = imageType;
                    }

                    // Starts the job with a page argument of 0. Its status is then polled every 2
                    // seconds while the job is copying.
                    DOWNLOAD_STATUS downloadStatus = m_DocBoxC2.download(m_devUser, m_devPasswd, boxKind, boxNumber, boxPassword, tmpType, documentName, 0);

                    do
                    {
                        downloadStatus = m_DocBoxC2.getDownloadStatus(m_devUser, m_devPasswd, downloadStatus.JobInfo.JobID);

                        // A cancel seen while polling finishes the job as cancelled and resets
                        // dlStatus, which ends cancelDownload's wait.
                        if (dlStatus == DLStatus.Canceling)
                        {
                            m_DocBoxC2.finishDownload(m_devUser, m_devPasswd, downloadStatus.JobInfo.JobID, JobResult.cancel);
                            dlStatus = DLStatus.None;
                            break;
                        }

                        System.Threading.Thread.Sleep(TimeSpan.FromSeconds(2));
                    }
                    while (downloadStatus.JobInfo.JobStatus == JobStatus.copying);

                    if (downloadStatus.JobInfo.JobStatus == JobStatus.finish)
                    {
                        SimpleHttpFileReader sfr = new SimpleHttpFileReader();

                        // Fetches the finished file over HTTP from the stored device address, at
                        // the path the job reported.
                        Stream stream = sfr.downloadFile(deviceIPaddress, downloadStatus.JobInfo.PATH);

                        // Buffers for little-endian fields: four bytes for 32-bit values and two
                        // for 16-bit values.
                        byte[] long4 = new byte[4];
                        byte[] short2 = new byte[2];

                        // ImageNumer
                        stream.Read(short2, 0, 2);

                        // Only a multi-page JPG request walks the TIFF structure; every other
                        // request copies the file byte for byte.
                        if (imageType == DocumentFormat.JPG && multiPage == true)
                        {
                            // IFDNumber
                            stream.Read(short2, 0, 2);
                            // IFDOffset
                            stream.Read(long4, 0, 4);

                            long tmpIFD;
                            long curIFD;

                            do
                            {
                                #region set current IFD header address
                                // Each pass combines the four offset bytes little-endian: bytes 08
                                // 00 00 00 give 8.
                                tmpIFD = 0x00;
                                for (int n = 0; n < 4; n++)
                                {
                                    long bit = (byte)long4.GetValue(n);
                                    tmpIFD = tmpIFD + (bit * (long)Math.Pow(256, n));
                                }

                                curIFD = tmpIFD;
                                #endregion

                                // Jumps to the IFD and reads its two-byte entry count, combined
                                // the same way: bytes 05 00 give 5.
                                tmpIFD = stream.Seek(tmpIFD, SeekOrigin.Begin);

                                tmpIFD = stream.Read(short2, 0, 2);
                                long IFD_num = 0x00;
                                for (int n = 0; n < 2; n++)
                                {
                                    long bit = (byte)short2.GetValue(n);
                                    IFD_num = IFD_num + (short)(bit * (long)Math.Pow(256, n));
                                }

                                #region
                                // tag : 0x0103(JPGフォーマット) + Length(4byte) + Data(4byte)
                                // tag : 0x0201(JPGオフセット位置) + Length(4byte) + Data(4byte)
                                // tag : 0x0202(JPG圧縮データ幅) + Length(4byte) + Data(4byte)
                                // tag : Format0x0103 == 0x0006 is JPG
                                int IFD_Format = 0;
                                int IFD_Offset = 0;
                                int IFD_DataLen = 0;

                                // Each entry is read as tag, type, count and value fields. Only
                                // the tag and the value decide anything.
                                for (int index = 1; index <= IFD_num; index++)
                                {
                                    stream.Read(short2, 0, 2);

                                    short tag = 0; // Tag type
                                    short tagt = 0; // format
                                    int tagl = 0; // data size
                                    int tagd = 0; // data

                                    for (int n = 0; n < 2; n++)
                                    {
                                        long bit = (byte)short2.GetValue(n);
                                        // Tag bytes 03 01 combine to 0x0103.
                                        tag = (short)(tag + (short)(bit * (long)Math.Pow(256, n)));
                                    }

                                    stream.Read(short2, 0, 2);
                                    for (int n = 0; n < 2; n++)
                                    {
                                        long bit = (byte)short2.GetValue(n);
                                        tagt = (short)(tagt + (short)(bit * (long)Math.Pow(256, n)));
                                    }

                                    stream.Read(long4, 0, 4);
                                    for (int n = 0; n < 4; n++)
                                    {
                                        long bit = (byte)long4.GetValue(n);
                                        tagl = (int)(tagl + (int)(bit * (long)Math.Pow(256, n)));
                                    }

                                    stream.Read(long4, 0, 4);
                                    for (int n = 0; n < 4; n++)
                                    {
                                        long bit = (byte)long4.GetValue(n);
                                        tagd = (int)(tagd + (int)(bit * (long)Math.Pow(256, n)));
                                    }

                                    // The last entry with each tag wins. An IFD without the format
                                    // tag keeps format 0 and is skipped below.
                                    switch (tag)
                                    {
                                        case 0x0103:
                                            IFD_Format = tagd;
                                            break;
                                        case 0x0201:
                                            IFD_Offset = tagd;
                                            break;
                                        case 0x0202:
                                            IFD_DataLen = tagd;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                #endregion

                                // Only IFDs whose format value is 6 produce a file. Other IFDs
                                // still advance curIndex, so the numbers follow the IFD position:
                                // if the second IFD is skipped, the files are 0001 and 0003.
                                if (IFD_Format == 6)
                                {

                                    #region add ext
                                    // A trailing ".jpg" is stripped so the page number can go
                                    // before the extension. The check is case-sensitive.
                                    if (DownloadPath.EndsWith(".jpg"))
                                    {
                                        DownloadPath = DownloadPath.Remove(DownloadPath.Length - 4, 4);
                                    }
                                    #endregion

                                    #region Remaining Part
                                    // Remaining part
                                    stream.Read(long4, 0, 4);
                                    // The four bytes after the last entry give the next IFD
                                    // offset, which needs the stream to be right after the
                                    // entries. An offset of 0 ends the loop.
                                    curIFD = 0x00;
                                    for (int n = 0; n < 4; n++)
                                    {
                                        long bit = (byte)long4.GetValue(n);
                                        curIFD = curIFD + (long)(bit * (long)Math.Pow(256, n));
                                    }
                                    #endregion

                                    #region Write
                                    // Copies IFD_DataLen bytes from IFD_Offset into a file named
                                    // with curIndex padded to four digits, e.g. "out" plus 0002
                                    // gives "out0002.jpg".
                                    byte[] body = new byte[IFD_DataLen];
                                    String index2Offset = String.Format("{0:0000}", curIndex);
                                    stream.Seek((long)IFD_Offset, SeekOrigin.Begin);
                                    stream.Read(body, 0, IFD_DataLen);
                                    StreamWriter sw = new StreamWriter(new FileStream(DownloadPath + index2Offset + ".jpg", FileMode.Create));
                                    sw.BaseStream.Write(body, 0, body.Length);
                                    sw.Dispose();
                                    #endregion

                                    #region DataStore
                                    // Each page is listed with the document name plus the same
                                    // four-digit suffix, e.g. "doc0002".
                                    DownloadFileValue downloadFileValue = new DownloadFileValue();
                                    downloadFileValue.DocumentName = documentName + index2Offset;
                                    downloadFileValue.FilePath = DownloadPath + index2Offset + ".jpg";
                                    retVal.AddDownload(downloadFileValue);
                                    #endregion
                                }

                                curIndex++;

                            } while (curIFD != 0); // do - loop

                            stream.Dispose();
                         
                        }
                        else
                        {
                            // The extension follows the requested format. Other formats get none
                            // added, and then nothing is stripped either.
                            string ext2 = string.Empty;

                            if (imageType == DocumentFormat.TIFF)
                            {
                                ext2 = ".tif";
                            }
                            else if (imageType == DocumentFormat.PDF)
                            {
                                ext2 = ".pdf";
                            }
                            else if (imageType == DocumentFormat.JPG)
                            {
                                ext2 = ".jpg";
                            }

                            if (DownloadPath.EndsWith(ext2))
                            {
                                DownloadPath = DownloadPath.Remove(DownloadPath.Length - ext2.Length, ext2.Length);
                            }

                            StreamWriter tmpStream = new StreamWriter(new FileStream(DownloadPath + ext2, FileMode.Create));
                            // The whole response is buffered in memory and written at once, so
                            // stream.Length must be known. The int casts limit the size to int
                            // range.
                            byte[] body = new byte[stream.Length];
                            stream.Seek(0, SeekOrigin.Begin);
                            stream.Read(body, 0, (int)stream.Length);
                            tmpStream.BaseStream.Write(body, 0, (int)stream.Length);
                            tmpStream.Dispose();
                            stream.Dispose();

                        }


                        
                        // Finish is reported only after the file has been written. A cancelled job
                        // is reported as cancel, and any other final status gets no finish call.
                        m_DocBoxC2.finishDownload(m_devUser, m_devPasswd, downloadStatus.JobInfo.JobID, JobResult.finish);
                    }
                    else if (downloadStatus.JobInfo.JobStatus == JobStatus.cancel)
                    {
                        m_DocBoxC2.finishDownload(m_devUser, m_devPasswd, downloadStatus.JobInfo.JobID, JobResult.cancel);
                    }

                    // Reset on every WC2 path, including after the cancel break.
                    dlStatus = DLStatus.None;

                    break;

                case DeviceType.typeWC3:
                    // On WC3 the data is prepared once, then fetched piece by piece by
                    // startDownload, both from the loop below and from file-store-completed event
                    // threads.
                    dlStatus = DLStatus.Running;

                    StoredDataOperation.prepare_downloading_dataRequest req_prepare = new StoredDataOperation.prepare_downloading_dataRequest();
                    req_prepare.identification_information = new StoredDataOperation.BOX_IDENTIFICATION_INFORMATION_ENTRY();
                    req_prepare.identification_information.indicator = new StoredDataOperation.FILE_INDICATOR_ENTRY();
                    // The box number goes into the file indicator. Parse throws for non-numeric
                    // input before any request.
                    req_prepare.identification_information.indicator.Item = Int32.Parse(boxNumber);
                    req_prepare.identification_information.password = boxPassword;

                    // Only user and fax boxes are mapped. Other kinds send the default type.
                    switch (boxKind)
                    {
                        case BoxKind.user_box:
                            req_prepare.identification_information.type = StoredDataOperation.BOX_TYPE.USER_BOX;
                            break;

                        case BoxKind.fax_box:
                            req_prepare.identification_information.type = StoredDataOperation.BOX_TYPE.FAX_BOX;
                            break;
                    }

                    req_prepare.file_name = documentName;
                    // The default is one file for the whole document. JPG and TIFF below switch to
                    // one file per page.
                    req_prepare.file_separation = StoredDataOperation.FILE_SEPARATION_TYPE.ALL_TOGETHER;

                    // Mixed color maps to the device's auto selection. Values not listed leave the
                    // default.
                    switch (documentColor)
                    {
                        case Color_Type.color:
                            req_prepare.color_selection = StoredDataOperation.COLOR_SELECTION_TYPE.full;
                            break;

                        case Color_Type.grayscale:
                            req_prepare.color_selection = StoredDataOperation.COLOR_SELECTION_TYPE.grayscale;
                            break;

                        case Color_Type.monochrome:
                            req_prepare.color_selection = StoredDataOperation.COLOR_SELECTION_TYPE.monochrome;
                            break;

                        case Color_Type.mixed:
                            req_prepare.color_selection = StoredDataOperation.COLOR_SELECTION_TYPE.auto;
                            break;
                    }

                    string tmpExt = string.Empty;

                    // Each format sets both the request type and the extension startDownload
                    // appends. TIFF uses ".tiff" here, while the WC2 path uses ".tif".
                    switch (imageType)
                    {
                        case DocumentFormat.JPG:
                            req_prepare.file_separation = StoredDataOperation.FILE_SEPARATION_TYPE.BY_PAGE;
                            req_prepare.type = StoredDataOperation.FILE_TYPE.jpeg;
                            tmpExt = ".jpg";
                            break;

                        case DocumentFormat.PDF:
                            req_prepare.type = StoredDataOperation.FILE_TYPE.pdf;
                            tmpExt = ".pdf";
                            break;

                        case DocumentFormat.TIFF:
                            req_prepare.file_separation = StoredDataOperation.FILE_SEPARATION_TYPE.BY_PAGE;
                            req_prepare.type = StoredDataOperation.FILE_TYPE.tiff;
                            tmpExt = ".tiff";
                            break;

                        case DocumentFormat.XPS:
                            req_prepare.type = StoredDataOperation.FILE_TYPE.xps;
                            tmpExt = ".xps";
                            break;

                        case DocumentFormat.OPEN_XPS:
                            req_prepare.type = StoredDataOperation.FILE_TYPE.open_xps;
                            tmpExt = ".oxps";
                            break;

                        case DocumentFormat.DOCX:
                            req_prepare.type = StoredDataOperation.FILE_TYPE.docx;
                            tmpExt = ".docx";
                            break;

                        case DocumentFormat.XLSX:
                            req_prepare.type = StoredDataOperation.FILE_TYPE.xlsx;
                            tmpExt = ".xlsx";
                            break;

                        case DocumentFormat.PPTX:
                            req_prepare.type = StoredDataOperation.FILE_TYPE.pptx;
                            tmpExt = ".pptx";
                            break;
                    }

                    StoredDataOperation.prepare_downloading_dataResponse res_prepare;

                    // Retried every 5 seconds while the device is busy. The final result is not
                    // checked, and its operation_id is used as returned.
                    do
                    {
                        res_prepare = m_DocBoxC3.prepare_downloading_data(req_prepare);

                        if (res_prepare.result == StoredDataOperation.RESULT_CODE_TYPE.BUSY_STATE)
                        {
                            Thread.Sleep(TimeSpan.FromSeconds(5));
                        }
                    }
                    while (res_prepare.result == StoredDataOperation.RESULT_CODE_TYPE.BUSY_STATE);

                    StoredDataOperation.start_downloading_dataRequest req_start = new StoredDataOperation.start_downloading_dataRequest();

                    // This operation id identifies the data for every start call that follows,
                    // from this thread and from event threads alike.
                    req_start.operation_id = res_prepare.operation_id;

                    // fileStoredLockInt counts event threads still running. downloadLock
                    // serializes startDownload, so the main loop and the event threads never write
                    // files or advance curIndex at the same time.
                    object fileStoredLock = new object();
                    int fileStoredLockInt = 0;
                    object downloadLock = new object();

                    // Declared null first because a delegate cannot refer to itself in its own
                    // initializer, and startDownload needs the handler to unregister it.
                    GlobalEventHandler fileStoredEventHandler = null;
                    fileStoredEventHandler = delegate(Object sender, GlobalEventArgs e)
                    {
                        // Each event starts its own thread, so the event source is not blocked
                        // while a piece is fetched.
                        Thread newThread = new Thread(delegate()
                        {
                            lock (fileStoredLock)
                            {
                                fileStoredLockInt++;
                            }
                            LoggerProvider.Value.LogDebug("fileStoredEventHandler enter {0}", fileStoredLockInt);

                            lock (downloadLock)
                            {
                                // curIndex is a captured local passed by ref, so every thread
                                // shares one page counter.
                                startDownload(req_start, req_prepare, DownloadPath, tmpExt, multiPage, ref curIndex, documentName, boxNumber, boxKind, retVal, fileStoredEventHandler);
                            }

                            // The one-second pause keeps the counter raised a little longer before
                            // the main thread's wait may see zero.
                            Thread.Sleep(1000);

                            lock (fileStoredLock)
                            {
                                fileStoredLockInt--;
                            }
                            LoggerProvider.Value.LogDebug("fileStoredEventHandler exit {0}", fileStoredLockInt);
                        });

                        newThread.Start();
                    };

                    // Registered before the first start call, so events raised during the loop
                    // below are handled.
                    m_eventManager.AddHandler(SoapResponseParser.FileStoreCompletedEvent, fileStoredEventHandler);

                    StoredDataOperation.RESULT_CODE_TYPE resultType;

                    // Requests pieces as long as each start call returns SUCCESS. The first other
                    // result stops the loop.
                    do
                    {
                        lock (downloadLock)
                        {
                            resultType = startDownload(req_start, req_prepare, DownloadPath, tmpExt, multiPage, ref curIndex, documentName, boxNumber, boxKind, retVal, fileStoredEventHandler);
                        }
                    }
                    while (resultType != StoredDataOperation.RESULT_CODE_TYPE.DATA_DOES_NOT_EXIST && resultType == StoredDataOperation.RESULT_CODE_TYPE.SUCCESS);

                    // Checks every 3 seconds and waits until no event thread is running, so retVal
                    // is complete when it is returned.
                    while (true)
                    {
                        lock (fileStoredLock)
                        {
                            if (fileStoredLockInt == 0)
                            {
                                break;
                            }
                        }

                        System.Threading.Thread.Sleep(3000);
                    }

                    // startDownload already removes the handler when a start call ends without
                    // SUCCESS. This call covers the normal path as well.
                    m_eventManager.RemoveHandler(SoapResponseParser.FileStoreCompletedEvent, fileStoredEventHandler);

                    break;

                default:
                    // Unknown devices return null rather than an empty list.
                    retVal = null;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Fetches one piece of prepared WC3 download data. It calls start_downloading_data once a
        /// second while NOT_READY, writes the piece to a file named from DownloadPath, the page
        /// counter and the extension, and adds it to retVal. Any result other than SUCCESS resets
        /// dlStatus, unregisters the event handler and returns without writing, which is how
        /// callers know to stop.
        /// </summary>
        StoredDataOperation.RESULT_CODE_TYPE startDownload(      
            StoredDataOperation.start_downloading_dataRequest req_start,
            StoredDataOperation.prepare_downloading_dataRequest req_prepare, 
            string DownloadPath, 
            string tmpExt, 
            bool multiPage, 
            ref int curIndex, 
            string documentName, 
            string boxNumber, 
            BoxKind boxKind, 
            DownloadFileListValue retVal,
            GlobalEventHandler eventHandler)
        {
            StoredDataOperation.start_downloading_dataResponse res_start;

            do
            {
                // Every attempt waits one second, even when the answer is already final.
                res_start = m_DocBoxC3.start_downloading_data(req_start);
                Thread.Sleep(1000);

                // A cancel breaks out with the result of the last call and resets dlStatus, which
                // releases cancelDownload. The check below then decides whether a file is still
                // written.
                if (dlStatus == DLStatus.Canceling)
                {
                    dlStatus = DLStatus.None;
                    break;
                }
            }
            while (res_start.result == StoredDataOperation.RESULT_CODE_TYPE.NOT_READY);

            // Any result other than SUCCESS, DATA_DOES_NOT_EXIST included, ends here.
            if (res_start.result == StoredDataOperation.RESULT_CODE_TYPE.DATA_DOES_NOT_EXIST || res_start.result != StoredDataOperation.RESULT_CODE_TYPE.SUCCESS)
            {
                dlStatus = DLStatus.None;
                m_eventManager.RemoveHandler(SoapResponseParser.FileStoreCompletedEvent, eventHandler);
                return res_start.result;
            }

            DownloadFileValue value = new DownloadFileValue();

            // A matching extension is stripped case-sensitively, so the page suffix can go before
            // it.
            if (DownloadPath.EndsWith(tmpExt))
            {
                DownloadPath = DownloadPath.Remove(DownloadPath.Length - tmpExt.Length, tmpExt.Length);
            }

            string tmpFile = DownloadPath;

            // Per-page files get a four-digit suffix only when multiPage is set and the path does
            // not already end with that suffix. curIndex advances for every per-page piece either
            // way. Example: "C:\out\doc.jpg" with curIndex 3 gives "C:\out\doc0003.jpg".
            if (req_prepare.file_separation == StoredDataOperation.FILE_SEPARATION_TYPE.BY_PAGE)
            {
                if (multiPage)
                {
                    string index2tmpfix = String.Format("{0:0000}", curIndex);

                    if (!DownloadPath.EndsWith(index2tmpfix))
                    {
                        tmpFile += index2tmpfix;
                    }

                }

                curIndex++;
            }

            // This check ignores case while the strip above does not, so "doc.JPG" with multiPage
            // at index 3 becomes "doc.JPG0003.jpg".
            if (!tmpFile.EndsWith(tmpExt, StringComparison.CurrentCultureIgnoreCase))
            {
                tmpFile += tmpExt;
            }

            // The data is first read as a UTF-8 path to an existing file, which is copied into
            // place and then deleted. If any step throws, the raw bytes are written as the file
            // content instead.
            try
            {
                string filePath = Encoding.UTF8.GetString(res_start.data.binary_data.Value);
                FileInfo fileInfo = new FileInfo(filePath);
                // CopyTo overwrites an existing target, so a repeated download replaces earlier
                // files of the same name.
                fileInfo.CopyTo(tmpFile, true);
                File.Delete(filePath);
            }
            catch (Exception)
            {
                StreamWriter tmpStream = new StreamWriter(new FileStream(tmpFile, FileMode.Create));
                tmpStream.BaseStream.Write(res_start.data.binary_data.Value, 0, res_start.data.binary_data.Value.Length);
                tmpStream.Dispose();
            }

            // The entry records the final path plus the box and document it came from.
            value.FilePath = tmpFile;
            value.DocumentName = documentName;
            value.BoxType = boxKind;
            value.BoxNumber = boxNumber;

            retVal.AddDownload(value);

            return res_start.result;
        }

        public DOWNLOAD_STATUS getDownloadStatus(int jobId)
        {
            // Only WC2 reads a job status. WC3 returns an empty status object.
            DOWNLOAD_STATUS retVal;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    retVal = m_DocBoxC2.getDownloadStatus(m_devUser, m_devPasswd, jobId);
                    break;

                case DeviceType.typeWC3:
                    retVal = new DOWNLOAD_STATUS();
                    break;

                default:
                    retVal = null;
                    break;
            }

            return retVal;
        }

        public void finishDownload(int jobId, JobResult jobResult)
        {
            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    // On WC2 a job id of 0 is ignored, and dlStatus then keeps its value.
                    if (jobId != 0)
                    {
                        m_DocBoxC2.finishDownload(m_devUser, m_devPasswd, jobId, jobResult);
                        dlStatus = DLStatus.None;
                    }

                    break;

                case DeviceType.typeWC3:
                    // WC3 has no job to finish here and only resets the status.
                    dlStatus = DLStatus.None;
                    break;
            }
        }

        public bool cancelDownload()
        {
            // Only a running download is switched to Canceling. A fixed 5-second pause follows to
            // give the polling loops time to notice.
            if (dlStatus == DLStatus.Running)
            {
                dlStatus = DLStatus.Canceling;
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(5));
            }

            // Then polls every 50 ms, up to 100 times (about 5 more seconds), for a loop to reset
            // dlStatus. It returns false if the status is still Canceling and true otherwise. With
            // no download running, it returns true after one 50 ms sleep.
            int count = 0;
            do
            {
                System.Threading.Thread.Sleep(50);
                count++;

                if (count == 100)
                {
                    return false;
                }
            }
            while (dlStatus == DLStatus.Canceling);

            return true;
        }

        public DocumentValue modifyDocAttribute
        (
            BoxKind boxKind,
            string boxNumber,
            string boxPassword,
            string oldDocumentName,
            string documentName
        )
        {
            // WC2 renames through its helper. WC3 handles user, fax and stamp boxes with one
            // request and the polling box with another; other kinds do nothing.
            DocumentValue retVal;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    retVal = m_DocBoxC2.modifyDocAttribute(m_devUser, m_devPasswd, boxKind, boxNumber, boxPassword, oldDocumentName, documentName);
                    break;

                case DeviceType.typeWC3:

                    switch (boxKind)
                    {
                        case BoxKind.user_box:
                        case BoxKind.fax_box:
                        case BoxKind.stamp_box:

                            update_document_informationRequest req_update = new update_document_informationRequest();
                            req_update.identification_information = new BOX_IDENTIFICATION_INFORMATION_ENTRY();

                            switch (boxKind)
                            {
                                case BoxKind.user_box:
                                    req_update.identification_information.type = BOX_TYPE.USER_BOX;
                                    break;

                                case BoxKind.fax_box:
                                    req_update.identification_information.type = BOX_TYPE.FAX_BOX;
                                    break;

                                case BoxKind.stamp_box:
                                    req_update.identification_information.type = BOX_TYPE.STAMP_BOX;
                                    break;
                            }

                            // Parse throws for non-numeric box numbers before the request is built
                            // further.
                            req_update.identification_information.number = int.Parse(boxNumber);
                            req_update.identification_information.password = boxPassword;
                            req_update.document_update_information = new BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY[1];
                            req_update.document_update_information[0] = new BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY();
                            // now holds the current name and @new the new one. The @ prefix is
                            // needed because new is a C# keyword.
                            req_update.document_update_information[0].now = oldDocumentName;
                            req_update.document_update_information[0].@new = documentName;

                            update_document_informationResponse res_update;

                            // Retried every 5 seconds while the device is busy.
                            do
                            {
                                res_update = m_DocBoxC3.update_document_information(req_update);
                                if (res_update.result == BoxResultCode.BUSY_STATE)
                                {
                                    Thread.Sleep(TimeSpan.FromSeconds(5));
                                }
                            }
                            while (res_update.result == BoxResultCode.BUSY_STATE);

                            BoxResultCode resultCode = BoxResultCode.AUTHENTICATION_ERROR;

                            // For INVALID_INPUT with details, the first detail's code decides the
                            // outcome. Otherwise the top-level code does.
                            if (res_update.result == BoxResultCode.INVALID_INPUT
                                && res_update.error_information != null)
                            {
                                resultCode = res_update.error_information.FirstOrDefault().result;
                            }
                            else
                            {
                                resultCode = res_update.result;
                            }

                            // Known codes become DocBoxControllerException. Codes not listed,
                            // SUCCESS included, return normally.
                            switch (resultCode)
                            {
                                // Reached when INVALID_INPUT came without details, or when the
                                // first detail is itself INVALID_INPUT. Both are reported as a
                                // duplicated document name.
                                case BoxResultCode.INVALID_INPUT:
                                    throw new DocBoxControllerException(OperationStatusInfo.ChangeDocumentNameDuplicatedWC3);

                                case BoxResultCode.SAME_BOXNAME_BOXNO_PASSWORD:
                                    throw new DocBoxControllerException(OperationStatusInfo.EditBoxNumberDuplicatedWC3);

                                case BoxResultCode.INVALID_CHARACTER:
                                    throw new DocBoxControllerException(OperationStatusInfo.ChangeDocumentNameInvalidWC3);

                                case BoxResultCode.INVALID_DOCUMENT_NAME:
                                    throw new DocBoxControllerException(OperationStatusInfo.ChangeDocumentNameNoFileExtensionWC3);

                                case BoxResultCode.BOX_DUPLICATION:
                                    throw new DocBoxControllerException(OperationStatusInfo.CreateBoxNumberDuplicatedWC3);

                                case BoxResultCode.AUTHENTICATION_ERROR:
                                    throw new DocBoxControllerException(OperationStatusInfo.ChangeDocumentNameNotHaveAuthorityWC3);
                            }

                            break;

                        case BoxKind.fax_polling_box:

                            update_pollingbox_document_informationRequest req_update_pol = new update_pollingbox_document_informationRequest();
                            req_update_pol.document_update_information = new BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY[1];
                            req_update_pol.document_update_information[0] = new BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY();
                            req_update_pol.document_update_information[0].now = oldDocumentName;
                            req_update_pol.document_update_information[0].@new = documentName;

                            // Polling-box renames are sent once, without busy retry or result
                            // check.
                            m_DocBoxC3.update_pollingbox_document_information(req_update_pol);
                            break;
                    }

                    // WC3 returns an empty DocumentValue whatever the kind.
                    retVal = new DocumentValue();
                    break;

                default:
                    retVal = null;
                    break;
            }
            return retVal;
        }

        public DOC_REMOVE removeDoc
        (
            BoxKind boxKind,
            string boxNumber,
            string boxPassword,
            DocumentListValue docNameList
        )
        {
            // The shared index i fills the name arrays in list order. It is reset before the error
            // entries are copied.
            DOC_REMOVE retVal;
            int i = 0;
            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    RemoveDocList docList = new RemoveDocList();
                    // WC2 takes only the document names, in a helper-specific array.
                    PARAM_DOC_REMOVE_LISTDocumentInfo[] infos = new PARAM_DOC_REMOVE_LISTDocumentInfo[docNameList.Documents.Count];

                    foreach (DocumentValue document in docNameList.Documents)
                    {
                        infos[i] = new PARAM_DOC_REMOVE_LISTDocumentInfo();
                        infos[i].DocumentName = document.DocumentName;
                        i++;
                    }

                    docList.DocumentInfo = infos;
                    retVal = m_DocBoxC2.removeDoc(m_devUser, m_devPasswd, boxKind, boxNumber, boxPassword, docList);
                    break;

                case DeviceType.typeWC3:

                    switch (boxKind)
                    {
                        case BoxKind.user_box:
                        case BoxKind.fax_box:
                        case BoxKind.stamp_box:

                            delete_documentRequest req_delete = new delete_documentRequest();
                            req_delete.identification_information = new BOX_IDENTIFICATION_INFORMATION_ENTRY();

                            switch (boxKind)
                            {
                                case BoxKind.user_box:
                                    req_delete.identification_information.type = BOX_TYPE.USER_BOX;
                                    break;

                                case BoxKind.fax_box:
                                    req_delete.identification_information.type = BOX_TYPE.FAX_BOX;
                                    break;

                                case BoxKind.stamp_box:
                                    req_delete.identification_information.type = BOX_TYPE.STAMP_BOX;
                                    break;
                            }

                            req_delete.identification_information.number = int.Parse(boxNumber);
                            req_delete.identification_information.password = boxPassword;
                            // Every listed name is sent in one delete request.
                            req_delete.name = new string[docNameList.Documents.Count];

                            foreach (DocumentValue item in docNameList.Documents)
                            {
                                req_delete.name[i] = item.DocumentName;
                                i++;
                            }

                            // The result always names the box. RemoveInfo is filled only from the
                            // device's per-document error entries and stays null without them.
                            retVal = new DOC_REMOVE();
                            retVal.BoxBaseInfo = new BoxBaseInfo();
                            retVal.BoxBaseInfo.BoxKind = boxKind;
                            retVal.BoxBaseInfo.BoxNumber = boxNumber;

                            delete_documentResponse res_delete;

                            do
                            {
                                res_delete = m_DocBoxC3.delete_document(req_delete);
                                if (res_delete.result == BoxResultCode.BUSY_STATE)
                                {
                                    Thread.Sleep(TimeSpan.FromSeconds(5));
                                }
                            }
                            while (res_delete.result == BoxResultCode.BUSY_STATE);

                            if (res_delete.error_information != null)
                            {
                                retVal.RemoveInfo = new DELETE_DOCUMENT_INFO[res_delete.error_information.Length];
                                i = 0;

                                foreach (DOCUMENT_ERROR_INFORMATION_ENTRY item in res_delete.error_information)
                                {
                                    retVal.RemoveInfo[i] = new DELETE_DOCUMENT_INFO();
                                    // This branch stores the code's numeric value as text, while
                                    // the polling and confirmation branches store the enum member
                                    // name. Callers reading RemoveResult see a different format
                                    // for each box kind.
                                    retVal.RemoveInfo[i].RemoveResult = ((int)item.result).ToString();
                                    retVal.RemoveInfo[i].DocumentName = item.document_name;
                                    i++;
                                }
                            }

                            break;

                        case BoxKind.fax_polling_box:

                            // Polling-box deletes take only names. The box number is echoed in the
                            // result but not sent.
                            delete_pollingbox_documentRequest req_delete_pol = new delete_pollingbox_documentRequest();
                            req_delete_pol.name = new string[docNameList.Documents.Count];

                            foreach (DocumentValue item in docNameList.Documents)
                            {
                                req_delete_pol.name[i] = item.DocumentName;
                                i++;
                            }

                            retVal = new DOC_REMOVE();
                            retVal.BoxBaseInfo = new BoxBaseInfo();
                            retVal.BoxBaseInfo.BoxKind = boxKind;
                            retVal.BoxBaseInfo.BoxNumber = boxNumber;

                            delete_pollingbox_documentResponse res_delete_pol;

                            do
                            {
                                res_delete_pol = m_DocBoxC3.delete_pollingbox_document(req_delete_pol);
                                if (res_delete_pol.result == BoxResultCode.BUSY_STATE)
                                {
                                    Thread.Sleep(TimeSpan.FromSeconds(5));
                                }
                            }
                            while (res_delete_pol.result == BoxResultCode.BUSY_STATE);

                            if (res_delete_pol.error_information != null)
                            {
                                retVal.RemoveInfo = new DELETE_DOCUMENT_INFO[res_delete_pol.error_information.Length];
                                i = 0;

                                foreach (DOCUMENT_ERROR_INFORMATION_ENTRY item in res_delete_pol.error_information)
                                {
                                    retVal.RemoveInfo[i] = new DELETE_DOCUMENT_INFO();
                                    retVal.RemoveInfo[i].RemoveResult = item.result.ToString();
                                    retVal.RemoveInfo[i].DocumentName = item.document_name;
                                    i++;
                                }
                            }

                            break;

                        case BoxKind.fax_confirmation_box:

                            // Confirmation-box deletes also take only names and use the same
                            // result layout.
                            delete_confirmationbox_documentRequest req_delete_conf = new delete_confirmationbox_documentRequest();
                            req_delete_conf.name = new string[docNameList.Documents.Count];

                            foreach (DocumentValue item in docNameList.Documents)
                            {
                                req_delete_conf.name[i] = item.DocumentName;
                                i++;
                            }

                            retVal = new DOC_REMOVE();
                            retVal.BoxBaseInfo = new BoxBaseInfo();
                            retVal.BoxBaseInfo.BoxKind = boxKind;
                            retVal.BoxBaseInfo.BoxNumber = boxNumber;

                            delete_confirmationbox_documentResponse res_delete_conf;

                            do
                            {
                                res_delete_conf = m_DocBoxC3.delete_confirmationbox_document(req_delete_conf);
                                if (res_delete_conf.result == BoxResultCode.BUSY_STATE)
                                {
                                    Thread.Sleep(TimeSpan.FromSeconds(5));
                                }
                            }
                            while (res_delete_conf.result == BoxResultCode.BUSY_STATE);

                            if (res_delete_conf.error_information != null)
                            {
                                retVal.RemoveInfo = new DELETE_DOCUMENT_INFO[res_delete_conf.error_information.Length];
                                i = 0;

                                foreach (DOCUMENT_ERROR_INFORMATION_ENTRY item in res_delete_conf.error_information)
                                {
                                    retVal.RemoveInfo[i] = new DELETE_DOCUMENT_INFO();
                                    retVal.RemoveInfo[i].RemoveResult = item.result.ToString();
                                    retVal.RemoveInfo[i].DocumentName = item.document_name;
                                    i++;
                                }
                            }

                            break;

                        default:
                            // Other kinds return null on WC3.
                            retVal = null;
                            break;
                    }

                    break;

                default:
                    retVal = null;
                    break;
            }

            return retVal;
        }

        public DOC_REMOVE removeDocAll(BoxKind boxKind, string boxNumber, string boxPassword)
        {
            DOC_REMOVE retVal;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    // Only WC2 removes every document of a box in one call.
                    retVal = m_DocBoxC2.removeDocAll(m_devUser, m_devPasswd, boxKind, boxNumber, boxPassword);
                    break;

                // WC3 builds a result with one entry whose code and name are empty, without
                // contacting the device.
                case DeviceType.typeWC3:
                    // not implemented
                    retVal = new DOC_REMOVE();
                    retVal.BoxBaseInfo = new BoxBaseInfo();
                    retVal.BoxBaseInfo.BoxKind = boxKind;
                    retVal.BoxBaseInfo.BoxNumber = boxNumber;
                    retVal.RemoveInfo = new DELETE_DOCUMENT_INFO[1];
                    retVal.RemoveInfo[0] = new DELETE_DOCUMENT_INFO();
                    retVal.RemoveInfo[0].RemoveResult = string.Empty;
                    retVal.RemoveInfo[0].DocumentName = string.Empty;
                    break;

                default:
                    retVal = null;
                    break;
            }

            return retVal;
        }

        public void copyDoc(BoxKind srcBoxKind, string srcBoxNumber, string srcBoxPassword,
                            string dstBoxNumber, string dstBoxPassword, bool overWriteFlg,
                            string srcDocumentName, string dstDocumentName)
        {
            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    m_DocBoxC2.copyDoc(m_devUser, m_devPasswd, srcBoxKind, srcBoxNumber, srcBoxPassword,
                                       dstBoxNumber, dstBoxPassword, overWriteFlg, srcDocumentName, dstDocumentName);
                    break;

                case DeviceType.typeWC3:
                    duplicate_documentRequest req_duplicate = new duplicate_documentRequest();
                    req_duplicate.source = new DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY();
                    req_duplicate.source.box_indicator = new BOX_INDICATOR_ENTRY();
                    // Parse throws for a non-numeric source or target number before anything is
                    // sent.
                    req_duplicate.source.box_indicator.Item = Int32.Parse(srcBoxNumber);
                    req_duplicate.source.box_password = srcBoxPassword;
                    req_duplicate.source.document_name = srcDocumentName;
                    req_duplicate.target = new DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY();
                    req_duplicate.target.box_indicator = new BOX_INDICATOR_ENTRY();
                    req_duplicate.target.box_indicator.Item = Int32.Parse(dstBoxNumber);
                    req_duplicate.target.box_password = dstBoxPassword;
                    req_duplicate.target.document_name = dstDocumentName;

                    // Source and target both take their type from srcBoxKind, so copies stay
                    // within one kind. Other kinds leave both types unset.
                    switch (srcBoxKind)
                    {
                        case BoxKind.user_box:
                            req_duplicate.source.box_type = BOX_TYPE.USER_BOX;
                            req_duplicate.target.box_type = BOX_TYPE.USER_BOX;
                            break;

                        case BoxKind.fax_box:
                            req_duplicate.source.box_type = BOX_TYPE.FAX_BOX;
                            req_duplicate.target.box_type = BOX_TYPE.FAX_BOX;
                            break;
                    }

                    req_duplicate.over_write = overWriteFlg ? ON_OFF_TYPE.on : ON_OFF_TYPE.off;

                    // Sent once, with no busy retry and no result check, unlike moveDoc.
                    m_DocBoxC3.duplicate_document(req_duplicate);
                    break;
            }
        }

        public void moveDoc(BoxKind srcBoxKind, string srcBoxNumber, string srcBoxPassword,
                            string dstBoxNumber, string dstBoxPassword, bool overWriteFlg,
                            string srcDocumentName, string dstDocumentName)
        {
            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    m_DocBoxC2.moveDoc(m_devUser, m_devPasswd, srcBoxKind, srcBoxNumber, srcBoxPassword,
                                       dstBoxNumber, dstBoxPassword, overWriteFlg, srcDocumentName, dstDocumentName);
                    break;

                case DeviceType.typeWC3:
                    move_documentRequest req_move = new move_documentRequest();
                    req_move.source = new DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY();
                    req_move.source.box_indicator = new BOX_INDICATOR_ENTRY();
                    req_move.source.box_indicator.Item = Int32.Parse(srcBoxNumber);
                    req_move.source.box_password = srcBoxPassword;
                    req_move.source.document_name = srcDocumentName;
                    req_move.target = new DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY();
                    req_move.target.box_indicator = new BOX_INDICATOR_ENTRY();
                    req_move.target.box_indicator.Item = Int32.Parse(dstBoxNumber);
                    req_move.target.box_password = dstBoxPassword;
                    req_move.target.document_name = dstDocumentName;

                    // As in copyDoc, both ends share the source kind's type.
                    switch (srcBoxKind)
                    {
                        case BoxKind.user_box:
                            req_move.source.box_type = BOX_TYPE.USER_BOX;
                            req_move.target.box_type = BOX_TYPE.USER_BOX;
                            break;

                        case BoxKind.fax_box:
                            req_move.source.box_type = BOX_TYPE.FAX_BOX;
                            req_move.target.box_type = BOX_TYPE.FAX_BOX;
                            break;
                    }

                    req_move.over_write = overWriteFlg ? ON_OFF_TYPE.on : ON_OFF_TYPE.off;
                    move_documentResponse res_move;

                    // Retried every 5 seconds without a limit while the device is busy.
                    do
                    {
                        res_move = m_DocBoxC3.move_document(req_move);
                        if (res_move.result == BoxResultCode.BUSY_STATE)
                        {
                            Thread.Sleep(TimeSpan.FromSeconds(5));
                        }
                    }
                    while (res_move.result == BoxResultCode.BUSY_STATE);

                    // Only these four codes raise. Any other final result returns silently.
                    if (res_move.result == BoxResultCode.SPECIFIED_BOX_DOES_NOT_EXIT)
                    {
                        throw new DocBoxControllerException(OperationStatusInfo.DocumentBoxDeleted);
                    }
                    else if (res_move.result == BoxResultCode.SAME_DOCNAME_EXIT)
                    {
                        throw new DocBoxControllerException(OperationStatusInfo.ChangeBoxMoveDocNameDuplicatedWC3);
                    }
                    else if (res_move.result == BoxResultCode.AUTHENTICATION_ERROR)
                    {
                        throw new DocBoxControllerException(OperationStatusInfo.AuthenticationError);
                    }
                    else if (res_move.result == BoxResultCode.SAME_BOX_NAME_EXIT)
                    {
                        throw new DocBoxControllerException(OperationStatusInfo.CreateBoxNameDuplicated);
                    }

                    break;
            }
        }

        public ThumbnailListValue getThumbnail
        (
            BoxKind boxKind,
            string boxNumber,
            string boxPassword,
            DocumentValue documentName,
            DocumentListValue documentList
        )
        {
            ThumbnailListValue retVal;
            // Maps each document name to the task that stores its PNG thumbnail. After every task
            // ends, the string results are copied into the matching documents and the result list.
            Dictionary<string, Task<string>> taskList = new Dictionary<string, Task<string>>();

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    retVal = new ThumbnailListValue();

                    // WC2 makes one helper call per listed document. The documentName argument is
                    // not read.
                    foreach (DocumentValue document in documentList.Documents)
                    {
                        ThumbnailValue tmp = m_DocBoxC2.getThumbnail(m_devUser, m_devPasswd, boxKind, boxNumber, boxPassword, document.DocumentName);
                        retVal.AddThumbnail(tmp);
                    }
                    break;

                case DeviceType.typeWC3:

                    switch (boxKind)
                    {
                        case BoxKind.user_box:
                        case BoxKind.fax_box:
                        case BoxKind.stamp_box:

                            get_document_thumbnailRequest req_doc = new get_document_thumbnailRequest();
                            BOX_IDENTIFICATION_INFORMATION_ENTRY param_doc = new BOX_IDENTIFICATION_INFORMATION_ENTRY();

                            // Parse throws for non-numeric box numbers.
                            param_doc.number = Int32.Parse(boxNumber);

                            switch (boxKind)
                            {
                                case BoxKind.user_box:
                                    param_doc.type = BOX_TYPE.USER_BOX;
                                    break;

                                case BoxKind.fax_box:
                                    param_doc.type = BOX_TYPE.FAX_BOX;
                                    break;

                                case BoxKind.stamp_box:
                                    param_doc.type = BOX_TYPE.STAMP_BOX;
                                    break;
                            }

                            param_doc.password = boxPassword;
                            req_doc.identification_information = param_doc;

                            get_document_thumbnailResponse res_doc;

                            // Polled every 300 ms. One response holds thumbnails for every
                            // document of the box, since no document name is sent.
                            do
                            {
                                res_doc = m_DocBoxC3.get_document_thumbnail(req_doc);
                                if (res_doc.result == BoxResultCode.NOT_READY)
                                {
                                    Thread.Sleep(300);
                                }
                            }
                            while (res_doc.result == BoxResultCode.NOT_READY);

                            retVal = new ThumbnailListValue();

                            // With no thumbnail data the result gets one entry of empty strings,
                            // and the documents keep their Thumbnail values.
                            if (res_doc == null || res_doc.thumbnail_data == null)
                            {
                                retVal.Thumbnails.Add(new ThumbnailValue(string.Empty, string.Empty));
                            }
                            else
                            {
                                foreach (BINARY_DOCUMENT_ENTRY item in res_doc.thumbnail_data)
                                {
                                    try
                                    {
                                        // Each thumbnail is decoded and re-encoded as PNG in
                                        // memory before it is saved. A decode failure is logged,
                                        // and that document gets no thumbnail.
                                        Bitmap bmp = new Bitmap(Image.FromStream(new MemoryStream(item.binary_data.Value)));

                                        Stream streamThumb = new MemoryStream();
                                        bmp.Save(streamThumb, ImageFormat.Png);
                                        streamThumb.Position = 0;

                                        // Saved as "thumb.png" with newFile true and no new name,
                                        // keyed by the document name. A repeated name in the
                                        // response makes Dictionary.Add throw, and the catch logs
                                        // it.
                                        SaveTemporaryImage(streamThumb, item.document_name, taskList, FileType.Thumbnail, true, "thumb.png", string.Empty);
                                    }
                                    catch (Exception)
                                    {
                                        LoggerProvider.Value.LogError("Failed to generate thumbnail task: Box Id: " + boxNumber + " Document: " + item.document_name);
                                    }
                                }

                                // Blocks until every save task has ended. A failed save is only
                                // logged, and reading that task's Result below rethrows as
                                // AggregateException.
                                WhenAll(taskList.Values);

                                // Entries are added in documentList order, not response order, and
                                // only for documents that got a task.
                                foreach (DocumentValue item in documentList.Documents)
                                {
                                    Task<string> thumbnailUri;
                                    if (taskList.TryGetValue(item.DocumentName, out thumbnailUri))
                                    {
                                        // The caller's DocumentValue objects are updated in place,
                                        // so documentList carries the thumbnail strings after the
                                        // call.
                                        item.Thumbnail = thumbnailUri.Result.ToString();
                                        ThumbnailValue tmp = new ThumbnailValue(thumbnailUri.Result.ToString(), string.Empty);
                                        retVal.Thumbnails.Add(tmp);
                                    }
                                }
                            }

                            break;

                        case BoxKind.fax_confirmation_box:

                            get_confirmationbox_document_thumbnailResponse res_conf_doc;

                            // The confirmation box request takes no parameters. Decoding, saving
                            // and matching follow the same steps as for box documents.
                            do
                            {
                                res_conf_doc = m_DocBoxC3.get_confirmationbox_document_thumbnail();
                                if (res_conf_doc.result == BoxResultCode.NOT_READY)
                                {
                                    Thread.Sleep(300);
                                }
                            }
                            while (res_conf_doc.result == BoxResultCode.NOT_READY);

                            retVal = new ThumbnailListValue();

                            if (res_conf_doc == null || res_conf_doc.thumbnail_data == null)
                            {
                                retVal.Thumbnails.Add(new ThumbnailValue(string.Empty, string.Empty));
                            }
                            else
                            {
                                foreach (BINARY_DOCUMENT_ENTRY item in res_conf_doc.thumbnail_data)
                                {
                                    try
                                    {
                                        Bitmap bmp = new Bitmap(Image.FromStream(new MemoryStream(item.binary_data.Value)));

                                        Stream streamThumb = new MemoryStream();
                                        bmp.Save(streamThumb, ImageFormat.Png);
                                        streamThumb.Position = 0;

                                        SaveTemporaryImage(streamThumb, item.document_name, taskList, FileType.Thumbnail, true, "thumb.png", string.Empty);
                                    }
                                    catch (Exception)
                                    {
                                        LoggerProvider.Value.LogError("Failed to generate thumbnail task: Box Id: " + boxNumber + " Document: " + item.document_name);
                                    }
                                }

                                WhenAll(taskList.Values);


                                foreach (DocumentValue i in documentList.Documents)
                                {
                                    Task<string> thumbnailUri;
                                    if (taskList.TryGetValue(i.DocumentName, out thumbnailUri))
                                    {
                                        i.Thumbnail = thumbnailUri.Result.ToString();
                                        ThumbnailValue tmp = new ThumbnailValue(thumbnailUri.Result.ToString(), string.Empty);
                                        retVal.Thumbnails.Add(tmp);
                                    }
                                }
                            }

                            break;

                        default:

                            get_pollingbox_document_thumbnailResponse res_thamb;

                            // Every other kind is read as the polling box, with no parameters and
                            // the same decode, save and match steps.
                            do
                            {
                                res_thamb = m_DocBoxC3.get_pollingbox_document_thumbnail();
                                if (res_thamb.result == BoxResultCode.NOT_READY)
                                {
                                    Thread.Sleep(300);
                                }
                            }
                            while (res_thamb.result == BoxResultCode.NOT_READY);

                            // Each branch creates its own result list. Unknown devices take the
                            // outer default and get null.
                            retVal = new ThumbnailListValue();

                            if (res_thamb == null || res_thamb.thumbnail_data == null)
                            {
                                retVal.Thumbnails.Add(new ThumbnailValue(string.Empty, string.Empty));
                            }
                            else
                            {
                                foreach (BINARY_DOCUMENT_ENTRY item in res_thamb.thumbnail_data)
                                {
                                    try
                                    {
                                        Bitmap bmp = new Bitmap(Image.FromStream(new MemoryStream(item.binary_data.Value)));

                                        Stream streamThumb = new MemoryStream();
                                        bmp.Save(streamThumb, ImageFormat.Png);
                                        streamThumb.Position = 0;

                                        SaveTemporaryImage(streamThumb, item.document_name, taskList, FileType.Thumbnail, true, "thumb.png", string.Empty);
                                    }
                                    catch (Exception)
                                    {
                                        LoggerProvider.Value.LogError("Failed to generate thumbnail task: Box Id: " + boxNumber + " Document: " + item.document_name);
                                    }
                                }

                                WhenAll(taskList.Values);

                                foreach (DocumentValue i in documentList.Documents)
                                {
                                    Task<string> thumbnailUri;
                                    if (taskList.TryGetValue(i.DocumentName, out thumbnailUri))
                                    {
                                        i.Thumbnail = thumbnailUri.Result.ToString();
                                        ThumbnailValue tmp = new ThumbnailValue(thumbnailUri.Result.ToString(), string.Empty);
                                        retVal.Thumbnails.Add(tmp);
                                    }
                                }
                            }
                            break;
                    }

                    break;

                default:
                    retVal = null;
                    break;
            }

            return retVal;
        }

        public IEnumerable<DownloadFileValue> preview(BoxKind boxKind, string boxNumber, string boxPassword, string documentName, string fileId, int pages)
        {
            // The first value points to <tempPath><name>.tiff. On WC2 its FilePath is replaced for
            // each page; on WC3 new values are created for each page instead.
            DownloadFileValue downloadFileValue = new DownloadFileValue(boxKind, boxNumber, documentName, m_tempPath + documentName + ".tiff");

            List<DownloadFileValue> previewsList = new List<DownloadFileValue>();
            List<string> tempPreviews = new List<string>();
            Dictionary<string, Task<string>> taskList = new Dictionary<string, Task<string>>();

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:

                    // WC2 runs a separate preview job for each page from 1 to pages, polling every
                    // 500 ms. A pages value of 0 or less yields an empty list.
                    for (int p = 1; pages >= p; p++)
                    {
                        DOWNLOAD_STATUS downloadStatus = m_DocBoxC2.preview(m_devUser, m_devPasswd, boxKind, boxNumber, boxPassword, documentName, p);
                        // dlStatus is set to Running for each page's polling and reset after it.
                        dlStatus = DLStatus.Running;

                        do
                        {
                            downloadStatus = m_DocBoxC2.getDownloadStatus(m_devUser, m_devPasswd, downloadStatus.JobInfo.JobID);

                            if (dlStatus == DLStatus.Canceling)
                            {
                                m_DocBoxC2.finishDownload(m_devUser, m_devPasswd, downloadStatus.JobInfo.JobID, JobResult.cancel);
                                dlStatus = DLStatus.None;
                                break;
                            }

                            System.Threading.Thread.Sleep(500);
                        }
                        while (downloadStatus.JobInfo.JobStatus == JobStatus.copying);

                        dlStatus = DLStatus.None;

                        // Only a finished job produces a file. A cancelled one is acknowledged
                        // below, and the loop goes on with the next page.
                        if (downloadStatus.JobInfo.JobStatus == JobStatus.finish)
                        {
                            SimpleHttpFileReader sfr = new SimpleHttpFileReader();

                            // The preview file is fetched from the stored device address like a
                            // WC2 download.
                            Stream stream = sfr.downloadFile(deviceIPaddress, downloadStatus.JobInfo.PATH);

                            byte[] long4 = new byte[4];
                            byte[] short2 = new byte[2];

                            long tmpIFD = 0x00;

                            // ImageNumer
                            stream.Read(short2, 0, 2);

                            // IFDNumber
                            stream.Read(short2, 0, 2);

                            // IFDOffset
                            stream.Read(long4, 0, 4);

                            // Only the first IFD is parsed: its offset is read from the header,
                            // the stream jumps there, and the entries are scanned for format,
                            // offset and length, as in download.
                            tmpIFD = 0x00;

                            for (int n = 0; n < 4; n++)
                            {
                                long bit = (byte)long4.GetValue(n);
                                tmpIFD = tmpIFD + (bit * (long)Math.Pow(256, n));
                            }

                            tmpIFD = stream.Seek(tmpIFD, SeekOrigin.Begin);

                            tmpIFD = stream.Read(short2, 0, 2);
                            long IFD_num = 0x00;
                            for (int n = 0; n < 2; n++)
                            {
                                long bit = (byte)short2.GetValue(n);
                                IFD_num = IFD_num + (short)(bit * (long)Math.Pow(256, n));
                            }

                            // tag : 0x0103(JPGフォーマット) + Length(4byte) + Data(4byte)
                            // tag : 0x0201(JPGオフセット位置) + Length(4byte) + Data(4byte)
                            // tag : 0x0202(JPG圧縮データ幅) + Length(4byte) + Data(4byte)
                            // tag : Format0x0103 == 0x0006 is JPG
                            int IFD_Format = 0;
                            int IFD_Offset = 0;
                            int IFD_DataLen = 0;

                            for (int index = 1; index <= IFD_num; index++)
                            {
                                stream.Read(short2, 0, 2);

                                short tag = 0; // Tag type
                                short tagt = 0; // format
                                int tagl = 0;   // data size
                                int tagd = 0;   // data

                                for (int n = 0; n < 2; n++)
                                {
                                    long bit = (byte)short2.GetValue(n);
                                    tag = (short)(tag + (short)(bit * (long)Math.Pow(256, n)));
                                }

                                stream.Read(short2, 0, 2);
                                for (int n = 0; n < 2; n++)
                                {
                                    long bit = (byte)short2.GetValue(n);
                                    tagt = (short)(tagt + (short)(bit * (long)Math.Pow(256, n)));
                                }

                                stream.Read(long4, 0, 4);
                                for (int n = 0; n < 4; n++)
                                {
                                    long bit = (byte)long4.GetValue(n);
                                    tagl = (int)(tagl + (int)(bit * (long)Math.Pow(256, n)));
                                }

                                stream.Read(long4, 0, 4);
                                for (int n = 0; n < 4; n++)
                                {
                                    long bit = (byte)long4.GetValue(n);
                                    tagd = (int)(tagd + (int)(bit * (long)Math.Pow(256, n)));
                                }

                                switch (tag)
                                {
                                    case 0x0103:
                                        IFD_Format = tagd;
                                        break;
                                    case 0x0201:
                                        IFD_Offset = tagd;
                                        break;
                                    case 0x0202:
                                        IFD_DataLen = tagd;
                                        break;
                                    default:
                                        break;
                                }
                            }

                            // Numbers the temp file name so each page gets a name not yet on disk.
                            int index2 = 1;

                            // A format value of 6 writes only the compressed strip as .jpg.
                            // Otherwise the whole file is kept as .tiff.
                            if (IFD_Format == 6)
                            {
                                byte[] body = new byte[IFD_DataLen];
                                stream.Seek((long)IFD_Offset, SeekOrigin.Begin);
                                stream.Read(body, 0, IFD_DataLen);

                                string tmpFile = m_tempPath + "PREVIEW_" + documentName + "_" + index2.ToString() + ".jpg";

                                while (File.Exists(tmpFile))
                                {
                                    index2++;
                                    tmpFile = m_tempPath + "PREVIEW_" + documentName + "_" + index2.ToString() + ".jpg";
                                }

                                // OpenOrCreate on a path just checked to be absent acts as create.
                                StreamWriter tmpStream = new StreamWriter(new FileStream(tmpFile, FileMode.OpenOrCreate));
                                tmpStream.BaseStream.Write(body, 0, body.Length);
                                tmpStream.Dispose();
                                stream.Dispose();

                                downloadFileValue.FilePath = tmpFile;
                            }
                            else
                            {
                                string tmpFile = m_tempPath + "PREVIEW_" + documentName + "_" + index2.ToString() + ".tiff";

                                while (File.Exists(tmpFile))
                                {
                                    index2++;
                                    tmpFile = m_tempPath + "PREVIEW_" + documentName + "_" + index2.ToString() + ".tiff";
                                }

                                StreamWriter tmpStream = new StreamWriter(new FileStream(tmpFile, FileMode.OpenOrCreate));
                                byte[] body = new byte[stream.Length];
                                stream.Seek(0, SeekOrigin.Begin);
                                stream.Read(body, 0, (int)stream.Length);
                                tmpStream.BaseStream.Write(body, 0, (int)stream.Length);
                                tmpStream.Dispose();
                                stream.Dispose();

                                downloadFileValue.FilePath = tmpFile;
                            }

                            // Each page gets its own entry, copied from the shared file value.
                            previewsList.Add(new DownloadFileValue(boxKind, boxNumber, documentName, downloadFileValue.FilePath));

                            // Finish is reported for each page's job once its file is written.
                            m_DocBoxC2.finishDownload(m_devUser, m_devPasswd, downloadStatus.JobInfo.JobID, JobResult.finish);
                        }
                        else if (downloadStatus.JobInfo.JobStatus == JobStatus.cancel)
                        {
                            m_DocBoxC2.finishDownload(m_devUser, m_devPasswd, downloadStatus.JobInfo.JobID, JobResult.cancel);
                        }
                    }

                    break;

                case DeviceType.typeWC3:                    

                    switch (boxKind)
                    {
                        case BoxKind.user_box:
                        case BoxKind.fax_box:
                        case BoxKind.stamp_box:

                            // One request object serves every page. Only page_number changes
                            // between calls.
                            get_document_previewRequest req_doc_pre = new get_document_previewRequest();
                            req_doc_pre.identification_information = new BOX_IDENTIFICATION_INFORMATION_ENTRY();
                            // Parse throws for non-numeric box numbers before any page is
                            // requested.
                            req_doc_pre.identification_information.number = Int32.Parse(boxNumber);

                            switch (boxKind)
                            {
                                case BoxKind.user_box:
                                    req_doc_pre.identification_information.type = BOX_TYPE.USER_BOX;
                                    break;

                                case BoxKind.fax_box:
                                    req_doc_pre.identification_information.type = BOX_TYPE.FAX_BOX;
                                    break;

                                case BoxKind.stamp_box:
                                    req_doc_pre.identification_information.type = BOX_TYPE.STAMP_BOX;
                                    break;
                            }

                            for (int p = 1; p <= pages; p++)
                            {
                                req_doc_pre.identification_information.password = boxPassword;
                                req_doc_pre.document_name = documentName;
                                req_doc_pre.page_number = p;
                                get_document_previewResponse res_doc_pre;

                                // Each page is retried every 5 seconds while the device is busy.
                                do
                                {
                                    res_doc_pre = m_DocBoxC3.get_document_preview(req_doc_pre);
                                    if (res_doc_pre.result == BoxResultCode.BUSY_STATE)
                                    {
                                        Thread.Sleep(TimeSpan.FromSeconds(5));
                                    }

                                }
                                while (res_doc_pre.result == BoxResultCode.BUSY_STATE);

                                try
                                {
                                    // Each page image is re-encoded as PNG. A decode or save
                                    // failure is logged, and that page is left out of the result.
                                    Bitmap bmp = new Bitmap(Image.FromStream(new MemoryStream(res_doc_pre.preview_data.binary_data.Value)));

                                    MemoryStream streamPrev = new MemoryStream();
                                    bmp.Save(streamPrev, ImageFormat.Png);
                                    streamPrev.Position = 0;

                                    string strDocPage = p.ToString();

                                    // The key is listed only after a successful decode, so results
                                    // come back in page order and skip pages that failed.
                                    tempPreviews.Add(documentName + "_page_" + strDocPage);

                                    // Page 2 of "scan" with fileId "f9" is saved under key
                                    // scan_page_2 as page_2.png, with new name f9_page_2 and
                                    // newFile false.
                                    SaveTemporaryImage(streamPrev, documentName + "_page_" + strDocPage, taskList, FileType.Preview, false, "page_" + strDocPage + ".png", fileId + "_page_" + strDocPage);
                                }
                                catch (Exception)
                                {
                                    LoggerProvider.Value.LogError("Failed to generate thumbnail task: Box Id: " + boxNumber + " Document: " + req_doc_pre.document_name);
                                }
                            }

                            // Waits for all page saves. A failed task's Result rethrows when read
                            // below.
                            WhenAll(taskList.Values);
                            Task<string> previewUri;

                            // Walks the keys in page order and returns one entry per page that has
                            // a save task. Its FilePath is the task's string result.
                            foreach (string item in tempPreviews)
                            {
                                if (taskList.TryGetValue(item, out previewUri))
                                {
                                    downloadFileValue = new DownloadFileValue();
                                    downloadFileValue.FilePath = previewUri.Result.ToString();
                                    downloadFileValue.BoxType = boxKind;
                                    downloadFileValue.BoxNumber = boxNumber;
                                    downloadFileValue.DocumentName = documentName;
                                    previewsList.Add(downloadFileValue);
                                }
                            }

                            break;

                        case BoxKind.fax_confirmation_box:

                            for (int p = 1; p <= pages; p++)
                            {
                                // Confirmation-box previews need only the document name and the
                                // page.
                                get_confirmationbox_document_previewRequest req_doc_pre_conf = new get_confirmationbox_document_previewRequest();                               
                                req_doc_pre_conf.document_name = documentName;
                                req_doc_pre_conf.page_number = p;
                                get_confirmationbox_document_previewResponse res_doc_pre_conf;

                                do
                                {
                                    res_doc_pre_conf = m_DocBoxC3.get_confirmationbox_document_preview(req_doc_pre_conf);
                                    if (res_doc_pre_conf.result == BoxResultCode.BUSY_STATE)
                                    {
                                        Thread.Sleep(TimeSpan.FromSeconds(5));
                                    }

                                }
                                while (res_doc_pre_conf.result == BoxResultCode.BUSY_STATE);

                                try
                                {
                                    Bitmap bmp = new Bitmap(Image.FromStream(new MemoryStream(res_doc_pre_conf.preview_data.binary_data.Value)));

                                    MemoryStream streamPrev = new MemoryStream();
                                    bmp.Save(streamPrev, ImageFormat.Png);
                                    streamPrev.Position = 0;

                                    string strDocPage = p.ToString();

                                    tempPreviews.Add(documentName + "_page_" + strDocPage);

                                    SaveTemporaryImage(streamPrev, documentName + "_page_" + strDocPage, taskList, FileType.Preview, false, "page_" + strDocPage + ".png", fileId + "_page_" + strDocPage);
                                }
                                catch (Exception)
                                {
                                    LoggerProvider.Value.LogError("Failed to generate fax confirmation thumbnail task: Box Id: " + boxNumber + " Document: " + req_doc_pre_conf.document_name);
                                }
                            }

                            WhenAll(taskList.Values);
                            Task<string> previewUriConf;

                            foreach (string item in tempPreviews)
                            {
                                if (taskList.TryGetValue(item, out previewUriConf))
                                {
                                    downloadFileValue = new DownloadFileValue();
                                    downloadFileValue.FilePath = previewUriConf.Result.ToString();
                                    downloadFileValue.BoxType = boxKind;
                                    downloadFileValue.BoxNumber = boxNumber;
                                    downloadFileValue.DocumentName = documentName;
                                    previewsList.Add(downloadFileValue);
                                }
                            }

                            break;

                        default:

                            for (int p = 1; p <= pages; p++)
                            {
                                // Every other kind, fax_polling_box included, uses the polling-box
                                // preview with the same per-page steps.
                                get_pollingbox_document_previewRequest req_pollingbox_pre = new get_pollingbox_document_previewRequest();                               
                                req_pollingbox_pre.document_name = documentName;
                                req_pollingbox_pre.page_number = p;
                                get_pollingbox_document_previewResponse res_pollingbox_pre;

                                do
                                {
                                    res_pollingbox_pre = m_DocBoxC3.get_pollingbox_document_preview(req_pollingbox_pre);
                                    if (res_pollingbox_pre.result == BoxResultCode.BUSY_STATE)
                                    {
                                        Thread.Sleep(TimeSpan.FromSeconds(5));
                                    }

                                }
                                while (res_pollingbox_pre.result == BoxResultCode.BUSY_STATE);

                                try
                                {
                                    Bitmap bmp = new Bitmap(Image.FromStream(new MemoryStream(res_pollingbox_pre.preview_data.binary_data.Value)));

                                    Stream streamPrev = new MemoryStream();
                                    bmp.Save(streamPrev, ImageFormat.Png);
                                    streamPrev.Position = 0;

                                    string strDocPage = p.ToString();

                                    tempPreviews.Add(documentName + "_page_" + strDocPage);

                                    SaveTemporaryImage(streamPrev, documentName + "_page_" + strDocPage, taskList, FileType.Preview, false, "page_" + strDocPage + ".png", fileId + "_page_" + strDocPage);
                                }
                                catch (Exception)
                                {
                                    LoggerProvider.Value.LogError("Failed to generate fax polling thumbnail task: Box Id: " + boxNumber + " Document: " + req_pollingbox_pre.document_name);
                                }
                            }

                            WhenAll(taskList.Values);

                            foreach (string item in tempPreviews)
                            {
                                Task<string> previewUriPol;
                                if (taskList.TryGetValue(item, out previewUriPol))
                                {
                                    downloadFileValue = new DownloadFileValue();
                                    downloadFileValue.FilePath = previewUriPol.Result.ToString();
                                    downloadFileValue.BoxType = boxKind;
                                    downloadFileValue.BoxNumber = boxNumber;
                                    downloadFileValue.DocumentName = documentName;
                                    previewsList.Add(downloadFileValue);
                                }
                            }

                            break;
                    }

                    break;
            }

            // Unknown devices return an empty list.
            return previewsList;
        }

        /// <summary>
        /// Starts an asynchronous save of the stream through FileStorageServiceHelper.SaveAsync and
        /// records the task under fileName. The key must be unique, since Add throws for a repeated
        /// name, and the stream is not disposed here.
        /// </summary>
        void SaveTemporaryImage(
                                Stream ms,
                                string fileName,
                                Dictionary<string, Task<string>> tasks,
                                FileType fileType,
                                bool newFile,
                                string docPage,
                                string newName)
        {
            tasks.Add(fileName, FileStorageServiceHelper.SaveAsync(ms, docPage, fileType, newFile, newName));
        }

        /// <summary>
        /// Blocks on every task with Task.WaitAll. An AggregateException from failed tasks is
        /// logged and swallowed, so callers may still meet faulted tasks when reading results.
        /// Other exception types propagate.
        /// </summary>
        void WhenAll(IEnumerable<Task<string>> tasks)
        {
            try
            {
                Task.WaitAll(tasks.ToArray());
            }
            catch (AggregateException ex)
            {
                LoggerProvider.Value.LogError("Failed to save temporary image: " + ex.Message);
            }
        }

        public RESULT_CODE_TYPE get_result_code(int errorCode)
        {
            // Unknown devices get SUCCESS. Otherwise the helper for the generation translates the
            // code.
            RESULT_CODE_TYPE retVal = RESULT_CODE_TYPE.SUCCESS;

            switch (this.m_deviceType)
            {
                case DeviceType.typeWC2:
                    retVal = m_DocBoxC2.get_result_code(errorCode);
                    break;

                case DeviceType.typeWC3:
                    retVal = m_DocBoxC3.get_result_code(errorCode);
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Parses the box number. When it is 0, getBoxMinNo supplies the lowest free number of that
        /// kind: WC2 asks the device and WC3 returns 0 again. Other numbers pass through as the
        /// original text, so "007" stays "007". Non-numeric input throws FormatException.
        /// </summary>
        private string adjustBoxNum(string boxNumber, BoxKind boxKind)
        {
            // 入力値0
            if (int.Parse(boxNumber) == 0)
            {
                return getBoxMinNo(boxKind).ToString();
            }

            return boxNumber;
        }
        #endregion

        #region
        /// <summary>
        /// Downloads the document-box export from a WC3 device into files under the system temp
        /// directory and returns their paths. Files with the fixed import names are removed first.
        /// It returns null when the response is null or not SUCCESS, and otherwise a list of paths,
        /// which may be empty.
        /// </summary>
        public List<string> ExportDocumentBoxData()
        {
            List<string> TempFilenames = null;

            get_export_fileRequest req = new get_export_fileRequest();
            req.category = IMPORT_EXPORT_DATA_CATEGORY_TYPE.DOCUMENT_BOX;

            if (AreTempFilesExisting())
            {
                this.RemoveTemporaryDocumentBoxFiles();
            }

            // Called on m_DocBoxC3 without a device-type switch, so it needs a WC3 instance.
            get_export_fileResponse res = m_DocBoxC3.get_export_file(req);

            if (res != null)
            {
                // The codes are compared by enum member name, so only the names have to match.
                if (res.result.ToString() == RESULT_CODE_TYPE.SUCCESS.ToString())
                {
                    //ExportFileInformation構造体を取り出し、バイナリデータをストリームからSeek(~EOF)で
                    //最後のバイト配列だけ除いて読み込み、一時ファイルに出力する
                    TempFilenames = new List<string>();
                    foreach (EXPORT_FILE_INFORMATION_ENTRY efi in res.binary_data)
                    {
                        // Each device-supplied name goes through GetTempFilePath. Empty names and
                        // names that resolve outside the temp directory are logged and skipped.
                        string path = GetTempFilePath(efi.file_name);

                        if (path == null)
                        {
                            LoggerProvider.Value.LogWarning("DocumentBoxController: ExportDocumentBoxData(): invalid file name " + efi.file_name);
                            continue;
                        }

                        // An existing file is deleted first because the CopyTo below does not
                        // overwrite. The forced collection runs pending finalizers of unreferenced
                        // file handles before the delete.
                        if (File.Exists(path))
                        {
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                            File.Delete(path);
                        }

                        // The path is listed before writing, so it is returned even if the write
                        // below fails.
                        TempFilenames.Add(path);

                        // 20130708 SharedMemory
                        try
                        {
                            // The entry data is first read as a UTF-8 path to an existing file,
                            // which is copied to the target and then deleted. If any step throws,
                            // the raw bytes are written as the file content instead.
                            string shared_path = Encoding.UTF8.GetString(efi.data.Value);
                            FileInfo fileInfo = new FileInfo(shared_path);
                            fileInfo.CopyTo(path);
                            File.Delete(shared_path);
                        }
                        catch (Exception)
                        {
                            // Only the StreamWriter's underlying stream is used, so the bytes are
                            // written unchanged.
                            StreamWriter sw = new StreamWriter(path);
                            sw.BaseStream.Write(efi.data.Value, 0, efi.data.Value.Length);
                            sw.Close();
                        }
                    }

                }
            }
            return TempFilenames;
        }

        /// <summary>
        /// Reads the fixed document-box files from the temp directory, sends them to the WC3 device
        /// in one send_export_file request, and deletes them afterwards. It returns true with the
        /// result name only on SUCCESS, false with null when no file exists or reading fails, and
        /// false with the result name otherwise.
        /// </summary>
        public Tuple<bool, string> ImportDocumentBoxData()
        {
            bool retVal = false;

            string path;
            string OperationResult = null;
            #region
            FileStream fs;
            int readSize;
            byte[] buffer;
            #endregion

            //ファイルを取得しストリームで最後にEOFを書き込みバイト配列に変換する
            List<EXPORT_FILE_INFORMATION_ENTRY> efies = new List<EXPORT_FILE_INFORMATION_ENTRY>();

            try
            {
                // The existence check also overwrites m_tempPath with the path it checked.
                if (!AreTempFilesExisting())
                {
                    return new Tuple<bool, string>(retVal, OperationResult);
                }

                foreach (string s in FilesDocBox)
                {
                    // GetTempPath ends with a separator, so plain concatenation puts each fixed
                    // name directly in the temp directory.
                    path = Path.GetTempPath() + s;
                    if (File.Exists(path))
                    {
                        #region
                        // The whole file is read into a buffer of its own length. Read is repeated
                        // until it returns 0.
                        fs = File.OpenRead(path);
                        buffer = new byte[fs.Length];
                        do
                        {
                            readSize = fs.Read(buffer, 0, buffer.Length);
                        } while (readSize > 0);
                        fs.Close();
                        #endregion
                        // Each file becomes one entry named after its fixed name, with the raw
                        // bytes as data.
                        EXPORT_FILE_INFORMATION_ENTRY efi = new EXPORT_FILE_INFORMATION_ENTRY();
                        efi.file_name = s;
                        efi.data = new BINARY_DATA_TYPE();
                        efi.data.Value = buffer;
                        efies.Add(efi);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerProvider.Value.LogWarning("DocumentBoxController: ImportDocumentBoxData(): ", ex.Message);
                //バイナリデータの書き込みに例外が発生
                this.RemoveTemporaryDocumentBoxFiles();
                // On a read failure the temp files are removed as well, so the import cannot be
                // retried from the same files.
                return new Tuple<bool, string>(retVal, OperationResult);
            }

            // Nothing is sent when none of the files existed by the time they were read.
            if (efies.Count != 0)
            {
                //エクスポートファイルを送信するSOAPのパラメータを設定
                send_export_fileRequest req = new send_export_fileRequest();
                // Uses the DOCUMENT_BOX category, the same one export requests.
                req.category = IMPORT_EXPORT_DATA_CATEGORY_TYPE.DOCUMENT_BOX;
                req.binary_data = efies.ToArray();

                //エクスポートファイルの送信
                send_export_fileResponse res = m_DocBoxC3.send_export_file(req);

                OperationResult = res.result.ToString();
                if (res != null)
                {
                    if (string.Equals(OperationResult, RESULT_CODE_TYPE.SUCCESS.ToString()))
                    {
                        retVal = true;
                    }
                }
            }

            // The temp files are removed after every send attempt, successful or not.
            this.RemoveTemporaryDocumentBoxFiles();

            return new Tuple<bool, string> (retVal, OperationResult);
        }

        /// <summary>
        /// Does the same as ImportDocumentBoxData for the single system file, sent with category
        /// BOX_INFORMATION. It returns only a bool.
        /// </summary>
        public bool ImportSystemBoxData()
        {
            bool retVal = false;

            string path;
            #region 
            FileStream fs;
            int readSize;
            byte[] buffer;
            #endregion

            //ファイルを取得しストリームで最後にEOFを書き込みバイト配列に変換する
            List<EXPORT_FILE_INFORMATION_ENTRY> efies = new List<EXPORT_FILE_INFORMATION_ENTRY>();
            EXPORT_FILE_INFORMATION_ENTRY efi = null;

            // The existence check runs before the try, so an exception from it is not caught here.
            bool readExist = AreTempSysFilesExisting();
            try
            {
                if (!readExist)
                {
                    return retVal;
                }

                foreach (string s in FilesSys)
                {
                    // Builds the path the same way as the document-box import.
                    path = Path.GetTempPath() + s;
                    if (File.Exists(path))
                    {
                        fs = File.OpenRead(path);
                        buffer = new byte[fs.Length];
                        #region 
                        do
                        {
                            readSize = fs.Read(buffer, 0, buffer.Length);
                        } while (readSize > 0);
                        fs.Close();
                        #endregion

                        efi = new EXPORT_FILE_INFORMATION_ENTRY();
                        efi.file_name = s;
                        efi.data = new BINARY_DATA_TYPE();
                        efi.data.Value = buffer;
                        efies.Add(efi);

                    }
                }
            }
            catch (Exception ex)
            {
                LoggerProvider.Value.LogDebug("DocumentBoxController: ImportSystemBoxData(): " + ex.Message);
                //バイナリデータの書き込みに例外が発生
                this.RemoveTemporaryDocumentBoxFilesSys();
                // Failed reads also delete the system temp file before returning false.
                return retVal;
            }

            if (efies.Count != 0)
            {
                //エクスポートファイルを送信するSOAPのパラメータを設定
                send_export_fileRequest req = new send_export_fileRequest();
                // The system data goes under BOX_INFORMATION, the category ExportSystemBoxData
                // requests.
                req.category = IMPORT_EXPORT_DATA_CATEGORY_TYPE.BOX_INFORMATION;
                req.binary_data = efies.ToArray();

                //エクスポートファイルの送信
                send_export_fileResponse res = m_DocBoxC3.send_export_file(req);

                if (res != null)
                {
                    if (res.result.ToString() == RESULT_CODE_TYPE.SUCCESS.ToString())
                    {
                        retVal = true;
                    }
                }

            }

            // Removed after every send attempt.
            this.RemoveTemporaryDocumentBoxFilesSys();

            return retVal;
        }

        /// <summary>
        /// System-box counterpart of ExportDocumentBoxData, requesting BOX_INFORMATION. Old temp
        /// files are not cleared first, and an existing target is deleted without the forced
        /// collection.
        /// </summary>
        public List<string> ExportSystemBoxData()
        {
            List<string> TempFilenames = null;

            get_export_fileRequest req = new get_export_fileRequest();
            req.category = IMPORT_EXPORT_DATA_CATEGORY_TYPE.BOX_INFORMATION;
            // The category is explicitly marked specified, which the document-box export does not
            // do.
            req.categorySpecified = true;

            get_export_fileResponse res = m_DocBoxC3.get_export_file(req);

            if (res != null)
            {
                if (res.result.ToString() == RESULT_CODE_TYPE.SUCCESS.ToString())
                {
                    //ExportFileInformation構造体を取り出し、バイナリデータをストリームからSeek(~EOF)で
                    //最後のバイト配列だけ除いて読み込み、一時ファイルに出力する
                    TempFilenames = new List<string>();
                    foreach (EXPORT_FILE_INFORMATION_ENTRY efi in res.binary_data)
                    {
                        // The same name check as the document-box export. Rejected names are
                        // logged and skipped.
                        string path = GetTempFilePath(efi.file_name);

                        if (path == null)
                        {
                            LoggerProvider.Value.LogWarning("DocumentBoxController: ExportSystemBoxData(): invalid file name " + efi.file_name);
                            continue;
                        }

                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }

                        TempFilenames.Add(path);

                        // 20130708 SharedMemory
                        try
                        {
                            // Same shared-path or raw-bytes handling as the document-box export.
                            string shared_path = Encoding.UTF8.GetString(efi.data.Value);
                            FileInfo fileInfo = new FileInfo(shared_path);
                            fileInfo.CopyTo(path);
                            File.Delete(shared_path);
                        }
                        catch (Exception)
                        {
                            StreamWriter sw = new StreamWriter(path);
                            sw.BaseStream.Write(efi.data.Value, 0, efi.data.Value.Length);
                            sw.Close();
                        }
                    }

                }
            }
            // Null unless the device answered SUCCESS.
            return TempFilenames;
        }

        /// <summary>
        /// Resolves a device-supplied name against the full temp directory path. The result is
        /// accepted only if it still starts with that directory (ordinal, case-sensitive) and is
        /// longer than it. "IEP_SYS_S1" gives &lt;temp&gt;\IEP_SYS_S1, while "..\x" or an absolute
        /// path elsewhere gives null.
        /// </summary>
        private static string GetTempFilePath(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            // GetFullPath normalises the temp directory so it can be compared with the combined
            // path below.
            string baseDir = Path.GetFullPath(Path.GetTempPath());
            // An absolute fileName makes Path.Combine ignore baseDir, and the prefix check below
            // then rejects it.
            string path = Path.GetFullPath(Path.Combine(baseDir, fileName));

            if (!path.StartsWith(baseDir, StringComparison.Ordinal) || path.Length == baseDir.Length)
            {
                return null;
            }

            return path;
        }

        /// <summary>
        /// Deletes each existing document-box temp file, forcing a collection and pending
        /// finalizers before each delete. It uses m_tempPath as its loop variable.
        /// </summary>
        private void RemoveTemporaryDocumentBoxFiles()
        {
            foreach (string s in FilesDocBox)
            {
                m_tempPath = Path.GetTempPath() + s;

                if (File.Exists(m_tempPath))
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    File.Delete(m_tempPath);
                }
            }
        }

        /// <summary>
        /// Same cleanup for the system file. It also uses m_tempPath as its loop variable.
        /// </summary>
        private void RemoveTemporaryDocumentBoxFilesSys()
        {
            foreach (string s in FilesSys)
            {
                m_tempPath = Path.GetTempPath() + s;

                if (File.Exists(m_tempPath))
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    File.Delete(m_tempPath);
                }
            }
        }

        /// <summary>
        /// True as soon as any one of the five document-box files exists. m_tempPath is left
        /// holding the last path checked.
        /// </summary>
        public bool AreTempFilesExisting()
        {
            bool retVal = false;

            foreach (string s in FilesDocBox)
            {
                m_tempPath = Path.GetTempPath() + s;
   
                if (File.Exists(m_tempPath))
                {
                    retVal = true;
                    return retVal;
                }
            }
            return retVal;
        }

        /// <summary>
        /// True when the system file exists. Like the other helpers, it overwrites m_tempPath.
        /// </summary>
        public bool AreTempSysFilesExisting()
        {
            bool retVal = false;

            foreach (string s in FilesSys)
            {
                m_tempPath = Path.GetTempPath() + s;

                if (File.Exists(m_tempPath))
                {
                    retVal = true;
                    return retVal;
                }
            }
            return retVal;
        }
        #endregion
    }
}
