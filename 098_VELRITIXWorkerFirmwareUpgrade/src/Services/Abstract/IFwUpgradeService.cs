/*
 * Contract used by the firmware-upgrade controller to run the upgrade and to build its per-device
 * JSON result record.
 */
using System;
using System.Threading.Tasks;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.FirmwareUpgrade.Services.Abstract
{
    public interface IFwUpgradeService : IWorkerServiceExtension
    {
        /// <summary>
        /// Progress is reported as an int, which the controller forwards only when it maps to a
        /// defined progress state.
        /// </summary>
        Task<FirmwareUpgradeResultModel> UpgradeFirmware(string deviceId, FirmwareUpgradeInfo firmwareUpgradeInfo, Action<int> updateOperationProgress);
        OperationDetailedJSONResult GetOperationResult(string deviceId, FirmwareUpgradeResultModel resultModel, OperationExecutionStatus status, FirmwareUpgradeInfo firmware, string result);
    }
}
