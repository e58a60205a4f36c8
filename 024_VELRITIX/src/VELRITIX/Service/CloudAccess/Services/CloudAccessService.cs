using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.CloudAccessController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.CloudAccess;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using OBROVIK.Utility.Common.AutomaticConfiguration;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.CloudAccess.Services;

/// <summary>
/// Schedules the cloud access tasks the cloud access worker runs on a device (GetCloudAccess reads
/// the device's connections into the database, AddCloudAccess applies submitted additions, edits
/// and deletions), reads the stored connections, reports the limits of the devices' models and
/// converts the automatic configuration model to and from operation parameters and template files.
/// </summary>
public class CloudAccessService : ICloudAccessService
{
    /// <summary>
    /// Root element of a template file; the automatic configuration file parser tells the cloud
    /// access file of a package by it (MultiSetFeatures.DeviceCloudAccess).
    /// </summary>
    private const string TemplateRootElement = "DeviceCloudAccess";

    /// <summary>
    /// Element of one connection in a template file, written and read as the device objects do
    /// (CloudAccessObj.Serialize, CloudAccessListObj.Deserialize).
    /// </summary>
    private const string TemplateItemElement = "cloud-access";

    private const string TemplateMergingOptionsAttribute = "merging-options";

    private readonly ILogger<CloudAccessService> _logger;

    /// <summary>
    /// Dependencies are resolved from the container on first use, as the sibling services do.
    /// </summary>
    private readonly Lazy<ITaskManagerClient> _taskManagerClientLazy = IoC.Instance().GetLazy<ITaskManagerClient>();
    private readonly Lazy<ICloudAccessDataAccess> _cloudAccessDataAccessLazy = IoC.Instance().GetLazy<ICloudAccessDataAccess>();
    private readonly Lazy<IDeviceDataAccess> _deviceDataAccessLazy = IoC.Instance().GetLazy<IDeviceDataAccess>();

    public CloudAccessService(ILogger<CloudAccessService> logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Schedules a GetCloudAccess task for the device; the worker stores what it reads, and
    /// GetCloudAccessSettingsResult returns it. Null when the task could not be created.
    /// </summary>
    public async Task<int?> GetCloudAccessSettings(string deviceId, string createdBy)
    {
        if (deviceId == null || createdBy == null)
        {
            return null;
        }

        return await SubmitScheduledTask(deviceId, OperationType.GetCloudAccess, OperationType.GetCloudAccess.ToString(), null, false, createdBy);
    }

    /// <summary>
    /// The connections stored for the device by the last read, as device objects. Null when they
    /// could not be read (the data access logs why); empty when the device has none.
    /// </summary>
    public List<CloudAccessObj> GetCloudAccessSettingsResult(string deviceId)
    {
        List<CloudAccessItem> items = _cloudAccessDataAccessLazy.Value.GetCloudAccess(deviceId);

        return items?.Select(ToCloudAccessObj).ToList();
    }

    /// <summary>
    /// Schedules an AddCloudAccess task whose parameters are the submitted data as JSON; the
    /// worker edits, deletes and then adds the connections on the device. The task takes the
    /// submitted name, or the operation's name when none is given.
    /// </summary>
    public async Task<int?> SubmitCloudAccess(string deviceId, SubmittingData submittingData, string createdBy)
    {
        if (string.IsNullOrWhiteSpace(deviceId) || submittingData == null)
        {
            return null;
        }

        string taskName = string.IsNullOrWhiteSpace(submittingData.TaskName) ? OperationType.AddCloudAccess.ToString() : submittingData.TaskName;

        return await SubmitScheduledTask(deviceId, OperationType.AddCloudAccess, taskName, JsonHelpers.Serialize(submittingData), true, createdBy);
    }

    /// <summary>
    /// Reads a template file written by SaveCloudAccessTemplate. Null when the file is no cloud
    /// access template or its checksum does not match (SHA-256, or SHA-1 of older files).
    /// </summary>
    public CloudAccessInfo LoadCloudAccessTemplate(IFormFile file)
    {
        try
        {
            using (var content = new MemoryStream())
            {
                using (Stream stream = file.OpenReadStream())
                {
                    stream.CopyTo(content);
                }

                content.Position = 0;
                bool checksumValid = XmlChecksumUtility.ValidateChecksumSha256(content);
                if (!checksumValid)
                {
                    content.Position = 0;
                    checksumValid = XmlChecksumUtility.ValidateChecksumSha1(content);
                }

                if (!checksumValid)
                {
                    _logger.LogError("LoadCloudAccessTemplate(): the checksum of the template does not match.");
                    return null;
                }

                content.Position = 0;
                var document = new XmlDocument();
                document.Load(content);

                XmlElement root = document.DocumentElement;
                if (root == null || root.Name != TemplateRootElement)
                {
                    _logger.LogError("LoadCloudAccessTemplate(): the file is not a cloud access template.");
                    return null;
                }

                var list = new CloudAccessListObj();
                list.Deserialize(root);

                var info = new CloudAccessInfo
                {
                    CloudAccess = list.CloudAccessListValue.Select(ToCloudAccessItem).ToList()
                };

                if (Enum.TryParse(CloudAccessObj.GetXmlAttributeValue(root, TemplateMergingOptionsAttribute), out MergingOptions mergingOptions))
                {
                    info.MergingOptions = mergingOptions;
                }

                return info;
            }
        }
        catch (Exception ex)
        {
            _logger.LogError($"Failed loading cloud access template, ex: {ex}");
            return null;
        }
    }

    /// <summary>
    /// Writes the model's connections as a template file: a DeviceCloudAccess root holding the
    /// merging option and one cloud-access element per connection, followed by its checksum. The
    /// stream is at its start.
    /// </summary>
    public Stream SaveCloudAccessTemplate(CloudAccessInfo model)
    {
        var document = new XmlDocument();
        document.AppendChild(document.CreateXmlDeclaration("1.0", null, null));

        XmlElement root = document.CreateElement(TemplateRootElement);
        document.AppendChild(root);
        CloudAccessObj.SetXmlAttributeValue(root, TemplateMergingOptionsAttribute, model.MergingOptions.ToString());

        foreach (var item in model.CloudAccess ?? Enumerable.Empty<CloudAccessItem>())
        {
            if (item == null)
            {
                continue;
            }

            XmlElement element = document.CreateElement(TemplateItemElement);
            ToCloudAccessObj(item).Serialize(element);
            root.AppendChild(element);
        }

        return document.ToStreamIncludingChecksum();
    }

    /// <summary>
    /// The parameters of the automatic configuration operation: the model as JSON, which the
    /// worker and GetAutomaticConfigurationModel read back.
    /// </summary>
    public string GetAutomaticConfigurationCloudAccessInfo(CloudAccessInfo info)
    {
        return JsonHelpers.Serialize(info);
    }

    /// <summary>
    /// The largest connection count among the models of the devices, and each field supported
    /// when a model supports it, as the media catalog's constraints are merged. Models that cannot
    /// be resolved are logged and left out; when none resolves, a default model is returned.
    /// </summary>
    public CloudAccessModel GetConstraints(IEnumerable<string> deviceIds)
    {
        List<FullDeviceFilterInfo> deviceFilterInfos = _deviceDataAccessLazy.Value.GetFullDeviceFilterInfo(deviceIds.ToArray());

        var models = new List<CloudAccessModel>();

        foreach (string modelName in deviceFilterInfos.Select(d => d.FilterInfo.GetResultModelName()).Distinct())
        {
            try
            {
                CloudAccessModel model = CloudAccessController.GetCloudAccessModel(modelName);
                if (model != null)
                {
                    models.Add(model);
                }
            }
            catch (Exception)
            {
                _logger.LogError("Device`s model name '" + modelName + "' wasn`t found.");
            }
        }

        var constraint = new CloudAccessModel();
        if (models.Any())
        {
            constraint.MaxCloudAccess = models.Max(m => m.MaxCloudAccess);
            constraint.IsCloudIdSupported = models.Any(m => m.IsCloudIdSupported);
            constraint.IsCloudNameSupported = models.Any(m => m.IsCloudNameSupported);
            constraint.IsCloudNameKanaSupported = models.Any(m => m.IsCloudNameKanaSupported);
            constraint.IsCloudHostNameSupported = models.Any(m => m.IsCloudHostNameSupported);
            constraint.IsCloudPortNumberSupported = models.Any(m => m.IsCloudPortNumberSupported);
        }

        return constraint;
    }

    /// <summary>
    /// The model written by GetAutomaticConfigurationCloudAccessInfo.
    /// </summary>
    public CloudAccessInfo GetAutomaticConfigurationModel(string operationParams)
    {
        return JsonHelpers.CreateFromJsonString<CloudAccessInfo>(operationParams);
    }

    /// <summary>
    /// Device-property operations carry the data submitted on a device's properties (added,
    /// edited and deleted connections, as SubmitCloudAccess sends it). The model holds the added
    /// and the edited connections, merged with what the device holds (Append); deletions have no
    /// place in it.
    /// </summary>
    public CloudAccessInfo GetAutomaticConfigurationModelFromDeviceProperties(string operationParams)
    {
        SubmittingData submittingData = JsonHelpers.CreateFromJsonString<SubmittingData>(operationParams);
        if (submittingData == null)
        {
            return null;
        }

        return new CloudAccessInfo
        {
            MergingOptions = MergingOptions.Append,
            CloudAccess = (submittingData.AddedItems ?? Enumerable.Empty<CloudAccessItem>())
                .Concat(submittingData.EditedItems ?? Enumerable.Empty<CloudAccessItem>())
                .Where(item => item != null)
                .ToList()
        };
    }

    /// <summary>
    /// One immediate task of one operation on the device. Scheduling errors are logged and give
    /// null.
    /// </summary>
    private async Task<int?> SubmitScheduledTask(string deviceId, OperationType operationType, string taskName, string parameters, bool persistent, string createdBy)
    {
        var taskRequest = ScheduleTaskRequestHelper.CreateScheduleTaskRequest(new[] { deviceId }, createdBy, new[] { operationType }, parameters, persistent);
        taskRequest.TaskType = TaskType.Operation;
        taskRequest.TaskName = taskName;

        try
        {
            int taskId = await _taskManagerClientLazy.Value.ScheduleTask(taskRequest);
            _logger.LogDebug($"SubmitScheduledTask(): created {operationType} task ID = {taskId} for device {LogProtector.Hash(deviceId)}");
            return taskId;
        }
        catch (Exception ex)
        {
            _logger.LogError($"Exception caught during task creation. Exception: {ex}");
            return null;
        }
    }

    private static CloudAccessObj ToCloudAccessObj(CloudAccessItem item)
    {
        return new CloudAccessObj
        {
            CloudId = item.CloudId,
            CloudName = item.CloudName,
            CloudSubName = item.CloudSubName,
            CloudHostName = item.CloudHostName,
            CloudPortNumber = item.CloudPortNumber
        };
    }

    private static CloudAccessItem ToCloudAccessItem(CloudAccessObj cloudAccessObj)
    {
        return new CloudAccessItem
        {
            CloudId = cloudAccessObj.CloudId,
            CloudName = cloudAccessObj.CloudName,
            CloudSubName = cloudAccessObj.CloudSubName,
            CloudHostName = cloudAccessObj.CloudHostName,
            CloudPortNumber = cloudAccessObj.CloudPortNumber
        };
    }
}
