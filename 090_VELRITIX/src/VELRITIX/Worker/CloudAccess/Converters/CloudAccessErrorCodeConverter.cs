using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Worker.CloudAccess.Converters
{
    public sealed class CloudAccessErrorCodeConverter
    {
        public static OperationStatusInfo ParseToErrorCode(string error)
        {
            // Underscores are removed from the message and "CloudAccess_" is put in front,
            // matching without regard to case. For example, "host_not_found" is tried as
            // "CloudAccess_hostnotfound". A null message throws here.
            if (Enum.TryParse("CloudAccess_" + error.Replace("_", ""), true, out OperationStatusInfo errorCode))
            {
                return errorCode;
            }
            // A message that names no known status is reported as an unknown error.
            return OperationStatusInfo.UnknownError;
        }
    }
}
