/*
 * Defines the service contract the controller relies on for remote services settings. Two methods
 * create device tasks and return their integer IDs. The rest read stored settings and constraints,
 * or convert settings to and from a template file as a Stream.
 */
using System.IO;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace VELRITIX.Service.RemoteServicesSettings.Services.Abstract
{
    public interface IRemoteServicesSettingsService
    {
        Task<int> CreateGetRemoteServicesSettingsTask(string deviceId, string createdByUserLogin);

        Task<int> CreateSetRemoteServicesSettingsTask(string deviceId, string createdByUserLogin, string taskName, Operation settings);

        DeviceRemoteServicesSettings GetDeviceRemoteServicesSettings(string deviceId);

        DeviceRemoteServicesSettings ImportFromTemplateFile(IFormFile file);

        Stream ExportToTemplateFile(DeviceRemoteServicesSettings settings);

        RSSConstraints GetConstraints(string deviceId);
    }
}
