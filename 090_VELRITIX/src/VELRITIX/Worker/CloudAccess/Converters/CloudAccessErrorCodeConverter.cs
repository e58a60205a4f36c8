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
            // This fallback makes any message that cannot be parsed look like a database
            // connection issue to the caller.
            return OperationStatusInfo.Database_Connection_Issue;
        }
    }
}
