namespace NetGW.Utility.Communication.Abstract
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;
    using NetGW.Utility.Communication.Proxy;
    using NetGW.Utility.DomainModel.AccessToken;
    using NetGW.Utility.DomainModel.Alerts.VELVIRELHttpInterface;
    using NetGW.Utility.DomainModel.Device.VELVIRELHttpInterface;
    using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface;
    using NetGW.Utility.DomainModel.Package.VELVIRELHttpInterface;
    using NetGW.Utility.DomainModel.ReservedTasks;
    using NetGW.Utility.DomainModel.VelvirelIntegration;
    using PostAlertRequest = VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.PostAlertRequest;
    using PostCountersRequest = VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.PostCountersRequest;
    using PostConsumablesRequest = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.PostConsumablesRequest;
    using DeviceRegistrationRequest = VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.DeviceRegistrationRequest;
    using AccessTokenResponse = VELRITIX.Utility.DomainModel.Gateway.AccessTokenResponse;
    using GetAgentResponse = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.GetOBROVIKAgentResponse;
    using AgentRegistrationRequest = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.OBROVIKAgentRegistrationRequest;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;

    /// <summary>
    /// Client of the cloud fleet server the gateway registers its agent and devices with.
    /// Every call first signs in with the given token request.
    /// </summary>
    public interface IKFSGWClient
    {
        /// <summary>Receives each new access token.</summary>
        Action<string> UpdateAccessTokenCallback { get; set; }

        /// <summary>
        /// Signs in. With <paramref name="applyToken"/> the token is used for the later calls and
        /// passed to <see cref="UpdateAccessTokenCallback"/>; a refused sign-in gives null, or an
        /// exception carrying the server's error code with <paramref name="throwOnRejection"/>.
        /// </summary>
        Task<AccessTokenResponse> Auth(AccessTokenRequest request, GWProxy proxy = null, bool applyToken = true, bool throwOnRejection = false);

        /// <summary>Registers or updates the agent; mode "update-only" only updates.</summary>
        Task<bool> PostAgent(AgentRegistrationRequest agent, AccessTokenRequest request, string mode = null, GWProxy proxy = null);

        /// <summary>Sends a configuration update of the agent.</summary>
        Task<bool> PostAgentConfigUpdate(AgentConfigUpdateRequest update, AccessTokenRequest request, GWProxy proxy = null);

        /// <summary>The agent as the server knows it.</summary>
        Task<GetAgentResponse> GetAgent(string agentId, AccessTokenRequest request, GWProxy proxy = null);

        /// <summary>The devices of the agent in a state (managed, unmanaged, pending).</summary>
        Task<List<DeviceListEntry>> GetAgentDevices(string agentId, AccessTokenRequest request, string status, GWProxy proxy = null);

        /// <summary>The newest package of a type.</summary>
        Task<GetPackageResponse> GetPackageInfo(AccessTokenRequest request, GWProxy proxy = null, string packageType = null);

        /// <summary>Downloads a package file.</summary>
        Task<Stream> GetPackageStream(string url, AccessTokenRequest request, GWProxy proxy = null);

        /// <summary>The device as the server knows it.</summary>
        Task<DeviceDescription> GetDevice(string deviceId, AccessTokenRequest request, GWProxy proxy = null);

        /// <summary>
        /// Registers or updates a device and tells the outcome; a device token, when given, is used
        /// instead of the gateway's, and <paramref name="onCreated"/> receives the access and
        /// refresh token the server returns for the device after a successful post.
        /// </summary>
        Task<OperationStatusInfo> PostDeviceWithOperationStatusInfo(DeviceRegistrationRequest device, AccessTokenRequest request,
            string mode = null, GWProxy proxy = null, string accessToken = null, Action<string, string> onCreated = null);

        /// <summary>Sends a configuration update of devices.</summary>
        Task<bool> PostDeviceConfigUpdate(DeviceConfigUpdateRequest update, AccessTokenRequest request, GWProxy proxy = null);

        /// <summary>Sends the alerts of a device.</summary>
        Task<bool> PostAlerts(PostAlertRequest alerts, string deviceId, AccessTokenRequest request, GWProxy proxy = null);

        /// <summary>Sends the consumables of a device.</summary>
        Task<bool> PostConsumables(PostConsumablesRequest consumables, string deviceId, AccessTokenRequest request, GWProxy proxy = null);

        /// <summary>Sends the counters of a device.</summary>
        Task<bool> PostCounters(PostCountersRequest counters, string deviceId, AccessTokenRequest request, GWProxy proxy = null);

        /// <summary>The tasks reserved in the cloud for the gateway.</summary>
        Task<ReservedTaskResponse> GetReservedTasks(AccessTokenRequest request, GWProxy proxy = null);

        /// <summary>One reserved task.</summary>
        Task<ReservedTask> GetReservedTask(string taskId, AccessTokenRequest request, GWProxy proxy = null);

        /// <summary>Reports the progress of a reserved task.</summary>
        Task<bool> PostReservedTaskProgress(string taskId, List<ReservedTaskProgress> progresses, AccessTokenRequest request, GWProxy proxy = null);
    }
}
