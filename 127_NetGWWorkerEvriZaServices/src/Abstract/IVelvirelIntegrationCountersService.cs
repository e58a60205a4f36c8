using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace NetGW.Worker.EvriZa.Services.Abstract
{
    /// <summary>
    /// Posts a device's counters to the partner system.
    /// </summary>
    public interface IVelvirelIntegrationCountersService
    {
        Task<OperationStatusInfo> Post(string deviceId);
    }
}
