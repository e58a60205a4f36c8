using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace NetGW.Worker.EvriZa.Services.Abstract
{
    /// <summary>
    /// Posts a device's consumables (toners) to the partner system.
    /// </summary>
    public interface IVelvirelIntegrationConsumablesService
    {
        Task<OperationStatusInfo> Post(string deviceId);
    }
}
