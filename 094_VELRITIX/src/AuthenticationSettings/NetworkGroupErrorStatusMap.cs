/*
 * Translates network-group error codes into operation status values using one lazily created
 * shared instance that holds a fixed lookup table. The private constructor fills the table once,
 * so callers get the map through GetInstance and then call GetOperationStatus as often as needed.
 * GetOperationStatus returns Initialized for any code that was not added to the table, instead of
 * throwing. NotApplicable is mapped to the success status, so a "no error" code reads as success
 * to the caller.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.NetworkGroupsController.Assets;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace AuthenticationSettings
{
    internal sealed class NetworkGroupErrorStatusMap
    {
        /// <summary>
        /// Holds the shared map and stays null until the first GetInstance call creates it; every
        /// later call returns this same object.
        /// </summary>
        private static NetworkGroupErrorStatusMap instance;

        /// <summary>
        /// Keyed by error code and filled only in the constructor. Dictionary.Add throws on a
        /// duplicate key, so adding a code that is already listed makes the constructor fail rather
        /// than overwrite the earlier entry.
        /// </summary>
        private readonly Dictionary<NetworkGroupErrorCode, OperationStatusInfo> errorCodeDictionary =
            new Dictionary<NetworkGroupErrorCode, OperationStatusInfo>();

        /// <summary>
        /// Private so that new instances can come only from GetInstance, which builds the table at
        /// most once.
        /// </summary>
        private NetworkGroupErrorStatusMap()
        {
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorGetGroupList,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_GROUPS);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorGetGroupSetting,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_GROUPSETTINGS);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorGetGroupListForNewMfp,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_GROUPLISTFORNEWMFP);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorGetGroupSettingForNewMfp,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_GROUPSETTINGSFORNEWMFP);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorGetGroupCount,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_GROUPCOUNT);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorGetGroupNameType,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_GROUPNAMETYPE);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorGetGroupNumberInfo,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_GROUPNUMBERINFO);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorGetGroupType,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_GROUPTYPE);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorGetGroupRegistration,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_GROUPREGISTRATION);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorGetGroupAccessList,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_GROUPACCESSLIST);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorSetGroup,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_SETGROUPSETTINGS);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorRemoveGroup,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_REMOVEGROUPSETTINGS);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorCopyGroup,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_COPYGROUPSETTINGS);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorLogout,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_LOGOUTGROUPSETTINGS);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorLogin,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_LOGINNEWMFP);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorSendNoteRequest,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_SENDNOTEREQUEST);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorCommunicateWithDevice,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_COMMUNICATE);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorCommunicateStopTimeWithDevice,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_TIMEOUT);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorNewMfpIsAlreadyExisted,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_NEWMFPALREADYEXIST);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorSpecificMFPIsAlreadyExisted,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_SPECIFICGROUPALREADYEXIST);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorConnect,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_CONNECT);
            // NotApplicable is the one entry that maps to a success status rather than an error.
            errorCodeDictionary.Add(NetworkGroupErrorCode.NotApplicable,
                OperationStatusInfo.OBROVIK_SUCCESS);
            errorCodeDictionary.Add(NetworkGroupErrorCode.ErrorSupportInstanceDevice,
                OperationStatusInfo.OBROVIK_ERR_DEVICE_SUPPORT_INSTANCE_DEVICE);
        }

        /// <summary>
        /// Looks the code up in the table and falls back to Initialized when it is absent. For
        /// example, ErrorConnect gives OBROVIK_ERR_DEVICE_CONNECT, and a code that was never added
        /// gives Initialized.
        /// </summary>
        public OperationStatusInfo GetOperationStatus(NetworkGroupErrorCode errorCode)
        {
            // Initialized is the fallback result whenever the lookup below finds no entry.
            OperationStatusInfo retVal = OperationStatusInfo.Initialized;
            if (errorCodeDictionary.ContainsKey(errorCode))
            {
                retVal = errorCodeDictionary[errorCode];
            }

            return retVal;
        }

        /// <summary>
        /// Creates the map on the first call and reuses it afterwards, so the table is built only
        /// once for that shared instance.
        /// </summary>
        internal static NetworkGroupErrorStatusMap GetInstance()
        {
            if (instance == null)
            {
                instance = new NetworkGroupErrorStatusMap();
            }

            return instance;
        }
    }
}
