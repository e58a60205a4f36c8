using VELRITIX.AccessDevice.HyPASController;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Worker.Base.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELRITIX.Worker.HyPASManagement.Services.Abstract;

/// <summary>
/// Service used by the HyPAS worker controller. Every device call takes an already connected
/// IHyPASController, so the service does not create or clean up controllers itself.
/// </summary>
public interface IHyPASManagementWorkerService : IWorkerServiceExtension
{
    /// <summary>
    /// Gets list of HyPAS applications of the device
    /// </summary>
    /// <param name="controller">HyPAS controller</param>
    /// <returns>HyPAS applications</returns>
    IEnumerable<HyPASApplication> GetHyPASList(IHyPASController controller);

    /// <summary>
    /// Updates/installs HyPAS application.
    /// If HyPAS application is already installed, device will upgrade it to this version
    /// </summary>
    /// <param name="controller">HyPAS controller</param>
    /// <param name="deviceId">Device id</param>
    /// <param name="parameters"></param>
    /// <param name="updateOperationProgress">Update progress delagate</param>
    /// <returns></returns>
    Task<OperationExecutionResult> InstallHyPAS(IHyPASController controller, string deviceId, InstallParameters parameters, Action<int> updateOperationProgress);

    /// <summary>
    /// Updates HyPAS application.
    /// </summary>
    /// <param name="controller">HyPAS controller</param>
    /// <param name="deviceId">Device id</param>
    /// <param name="parameters"></param>
    /// <param name="updateOperationProgress">Update progress delagate</param>
    /// <returns></returns>
    Task<OperationExecutionResult> UpgradeHyPAS(IHyPASController controller, string deviceId, UpgradeParameters parameters, Action<int> updateOperationProgress);


    /// <summary>
    /// Activates HyPAS application
    /// </summary>
    /// <param name="controller">HyPAS controller</param>
    /// <param name="deviceId">Device id</param>
    /// <param name="applicationId">Application ID</param>
    /// <param name="appName">Application Name</param>
    /// <param name="appVersion">Application Version</param>
    /// <param name="productIdOrLicenseKey">Product ID or license key</param>
    /// <param name="licenseType">License Type</param>
    /// <returns>Operation execution result</returns>
    OperationExecutionResult ActivateHyPAS(IHyPASController controller, string deviceId, string applicationId, string appName, string appVersion, string productIdOrLicenseKey, HyPASLicenseType licenseType);

    /// <summary>
    /// Deactivates HyPAS application
    /// </summary>
    /// <param name="controller">HyPAS controller</param>
    /// <param name="deviceId">Device id</param>
    /// <param name="applications">Applications to deactivate</param>
    /// <param name="uninstall">Uninstall before deactivation</param>
    /// <returns>Operation execution result</returns>
    OperationExecutionResult DeactivateHyPAS(IHyPASController controller, string deviceId, IEnumerable<DeactivateHypasApplication> applications, bool uninstall = false);

    /// <summary>
    /// Gets device adaptor parameters for given device id
    /// </summary>
    /// <returns></returns>
    DeviceAdaptorParams GetAddaptorsParams(string deviceId);
}
