/*
 * Adds two operator login responses to the shared error table and converts one RequestResult into
 * a status. It gives Undefined both for success and for an error string that is not in the table.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.ResultConverters
{
	public class GetDeviceSettingsResultConverter : DeviceSettingResultConverter
    {
        public GetDeviceSettingsResultConverter()
        {
            // Keys are the enum member names produced by ToString, so they match only error
            // strings spelled exactly that way.
            Map.Add(OperatorResponce.OPE_LOGIN_ALREADY_LOGIN.ToString(), OperationStatusInfo.AuthenticationFailed);
            Map.Add(OperatorResponce.OPE_LOGIN_LOCKEDOUT.ToString(), OperationStatusInfo.DeviceTimeout);
        }

        public OperationStatusInfo Convert(RequestResult result)
        {
            if (result.isError())
            {
                // Exact lookup only, without the base Convert's substring fallback; a null
                // ErrorString would make TryGetValue throw ArgumentNullException.
                return Map.TryGetValue(result.ErrorString, out var resultStatus) ? resultStatus : OperationStatusInfo.Undefined;
            }

            return OperationStatusInfo.Undefined;
        }
    }
}
