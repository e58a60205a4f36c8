using VELRITIX.AccessDevice.CloudAccessController;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.CloudAccess;
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace VELRITIX.Service.CloudAccess.Services;

/// <summary>
/// Service behind CloudAccessController. Where a return type is nullable or a reference type, the
/// controller treats null as "nothing found" or "could not be built".
/// </summary>
public interface ICloudAccessService
{
    /// <summary>
    /// Starts a settings read for the device on behalf of createdBy. The controller returns the
    /// int? result to the client unchanged.
    /// </summary>
    Task<int?> GetCloudAccessSettings(string deviceId, string createdBy);

    /// <summary>
    /// GetCloudAccessSettingsResult
    /// </summary>
    List<CloudAccessObj> GetCloudAccessSettingsResult(string deviceId);

    /// <summary>
    /// Submit Cloud Access
    /// </summary>
    Task<int?> SubmitCloudAccess(string deviceId, SubmittingData submittingData, string createdBy);

    /// <summary>
    /// Get CloudAccessInfo model from template file
    /// </summary>
    CloudAccessInfo LoadCloudAccessTemplate(IFormFile file);

    /// <summary>
    /// Get stream from CloudAccessInfo model
    /// </summary>
    Stream SaveCloudAccessTemplate(CloudAccessInfo model);

    /// <summary>
    /// Get value for CloudAccessinfo Operation parameters 
    /// </summary>
    string GetAutomaticConfigurationCloudAccessInfo(CloudAccessInfo info);

    /// <summary>
    /// Get  Constraints for device
    /// </summary>
    CloudAccessModel GetConstraints(IEnumerable<string> deviceIds);

    /// <summary>
    /// Get  CloudAccessInfo model from operation parameter
    /// </summary>
    CloudAccessInfo GetAutomaticConfigurationModel(string operationParams);

    /// <summary>
    /// Get  CloudAccessInfo model from operation parameter (Device Properties)
    /// </summary>
    CloudAccessInfo GetAutomaticConfigurationModelFromDeviceProperties(string operationParams);
}
