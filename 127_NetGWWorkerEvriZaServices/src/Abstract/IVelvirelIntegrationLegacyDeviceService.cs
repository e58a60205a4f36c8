using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using NetGW.Utility.DomainModel.DeviceRegistration;
using NetGW.Utility.DomainModel.VelvirelIntegration;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration;

namespace NetGW.Worker.EvriZa.Services.Abstract
{
    /// <summary>
    /// Registers a device with the partner system, updates it there and posts its configuration.
    /// </summary>
    public interface IVelvirelIntegrationLegacyDeviceService
    {
        bool IsSecureMode { get; }

        Task<OperationStatusInfo> Post(string deviceId, RegistrationSettings registrationSettings = null);

        Task<OperationStatusInfo> Update(string deviceId);

        Task PostDeviceConfiguration(string deviceId);
    }
}
