/*
 * Translates network-group error codes from the access-device layer into task-manager operation
 * status values using a fixed lookup table. The table is built once in the private constructor of
 * a single instance, which callers reach through Instance before calling Get. Most codes map to a
 * status of the same name; a few are folded into broader statuses. A code with no entry does not
 * throw and yields the zero value of OperationStatusInfo.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.AccessDevice.NetworkGroupsController.Assets;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters
{
    sealed class NetworkGroupErrorCodeConverter
    {
        /// <summary>
        /// Created on the first read of Instance and then returned on every later read.
        /// </summary>
        private static NetworkGroupErrorCodeConverter instance;
        /// <summary>
        /// Each key may be added only once, since Dictionary.Add throws on a duplicate key and
        /// would make the constructor fail.
        /// </summary>
        private readonly Dictionary<NetworkGroupErrorCode, OperationStatusInfo> _map = new Dictionary<NetworkGroupErrorCode, OperationStatusInfo>();
        /// <summary>
        /// Private so that instances can only be made through Instance, which keeps a single shared
        /// table.
        /// </summary>
        private NetworkGroupErrorCodeConverter()
        {
            _map.Add(NetworkGroupErrorCode.Ok, OperationStatusInfo.Ok);
            // A null-argument failure from the device layer is reported to callers as invalid
            // parameters.
            _map.Add(NetworkGroupErrorCode.ArgumentNull, OperationStatusInfo.InvalidParameters);
            _map.Add(NetworkGroupErrorCode.CannotCreateNetworkGroup, OperationStatusInfo.CannotCreateNetworkGroup);
            _map.Add(NetworkGroupErrorCode.CannotModifyNetworkGroup, OperationStatusInfo.CannotModifyNetworkGroup);
            _map.Add(NetworkGroupErrorCode.CannotDeleteNetworkGroup, OperationStatusInfo.CannotDeleteNetworkGroup);
            _map.Add(NetworkGroupErrorCode.CannotGetUserNetworkGroups, OperationStatusInfo.CannotGetUserNetworkGroups);
            _map.Add(NetworkGroupErrorCode.CannotCreateAccessSchedules, OperationStatusInfo.CannotCreateAccessSchedules);
            _map.Add(NetworkGroupErrorCode.CannotModifyAccessSchedules, OperationStatusInfo.CannotModifyAccessSchedules);
            _map.Add(NetworkGroupErrorCode.CannotCreateSchedules, OperationStatusInfo.CannotCreateSchedules);
            _map.Add(NetworkGroupErrorCode.CannotModifySchedule, OperationStatusInfo.CannotModifySchedule);
            _map.Add(NetworkGroupErrorCode.NotAnonymousError, OperationStatusInfo.NotAnonymousError);
            _map.Add(NetworkGroupErrorCode.DeviceGeneralError, OperationStatusInfo.DeviceGeneralError);
            _map.Add(NetworkGroupErrorCode.NgrFull, OperationStatusInfo.NgrFull);
            _map.Add(NetworkGroupErrorCode.ScheduleInUseError, OperationStatusInfo.ScheduleInUseError);
            _map.Add(NetworkGroupErrorCode.ScheduleContainsErrorInPeriods, OperationStatusInfo.ScheduleContainsErrorInPeriods);
            _map.Add(NetworkGroupErrorCode.NetworkGroupInUse, OperationStatusInfo.NetworkGroupInUse);
            _map.Add(NetworkGroupErrorCode.NetworkGroupNotFound, OperationStatusInfo.NetworkGroupNotFound);
            _map.Add(NetworkGroupErrorCode.NetworkGroupsDisabled, OperationStatusInfo.NetworkGroupsDisabled);
            _map.Add(NetworkGroupErrorCode.CannotPutUserInNetworkGroup, OperationStatusInfo.CannotPutUserInNetworkGroup);
            _map.Add(NetworkGroupErrorCode.CannotDeleteAccessSchedules, OperationStatusInfo.CannotDeleteAccessSchedules);
            _map.Add(NetworkGroupErrorCode.CannotDeleteSchedule, OperationStatusInfo.CannotDeleteSchedule);
            // UnknownError has no specific status and falls back to the generic Failed value.
            _map.Add(NetworkGroupErrorCode.UnknownError, OperationStatusInfo.Failed);
            _map.Add(NetworkGroupErrorCode.AuthenticationFailed, OperationStatusInfo.AuthenticationFailed);
        }
        public OperationStatusInfo Get(NetworkGroupErrorCode errorCode)
        {
            // The enum's zero value is returned unchanged for any code missing from the map.
            OperationStatusInfo result = 0;
            // The ContainsKey check avoids the KeyNotFoundException the indexer would throw for an
            // unmapped code.
            if (_map.ContainsKey(errorCode))
            {
                result = _map[errorCode];
            }
            return result;
        }
        internal static NetworkGroupErrorCodeConverter Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NetworkGroupErrorCodeConverter();
                }
                return instance;
            }
        }
    }
}
