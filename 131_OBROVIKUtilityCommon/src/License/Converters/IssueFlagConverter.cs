using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.Common.License.Converters
{
    /// <summary>
    /// Maps a licence server issue flag to the task status of the same name, or of the same name
    /// with the "License_" prefix; flags without such a status give LicenseServerConnection.
    /// </summary>
    public abstract class IssueFlagConverter<TFlag> : BaseMapConverter<TFlag, OperationStatusInfo>
        where TFlag : struct, Enum
    {
        protected IssueFlagConverter()
            : base(default, OperationStatusInfo.LicenseServerConnection, false)
        {
        }

        protected override void Init()
        {
            foreach (var flag in Enum.GetValues<TFlag>())
            {
                var name = flag.ToString();
                if (Enum.TryParse(name, false, out OperationStatusInfo status) && status.ToString() == name
                    || Enum.TryParse("License_" + name, false, out status) && status.ToString() == "License_" + name)
                {
                    Map[flag] = status;
                }
            }
        }
    }
}
