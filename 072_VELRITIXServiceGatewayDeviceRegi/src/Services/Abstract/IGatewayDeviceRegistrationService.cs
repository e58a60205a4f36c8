/*
 * Contract for scheduling gateway device registration tasks and for updating existing ones, for
 * both device-list requests and view requests.
 */
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK;

namespace VELRITIX.Service.GatewayDeviceRegistration.Services.Abstract
{
    public interface IGatewayDeviceRegistrationService
    {
        int CreateDeviceRegisterationTask(GatewayDeviceRegistrationRequest definition, string user);
        int CreateDeviceViewRegisterationTask(GatewayDeviceViewRegistrationRequest definition, string user);
        /// <summary>
        /// taskId must name an existing task, because its details are fetched first; user is
        /// recorded as the task's creator.
        /// </summary>
        int EditOrResumbitDeviceRegisterationTask(GatewayDeviceRegistrationRequest registerDeviceRequest, int taskId, string user);
        int EditOrResumbitViewRegisterationTask(GatewayDeviceViewRegistrationRequest registerDeviceRequest, int taskId, string user);
    }
}
