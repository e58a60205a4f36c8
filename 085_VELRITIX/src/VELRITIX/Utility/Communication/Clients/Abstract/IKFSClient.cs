using VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;
using VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition;
using VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration;
using VELRITIX.Utility.DomainModel.Gateway;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;
using OBROVIK.Utility.Communication.Proxy;
using System;
using System.Threading.Tasks;

namespace VELRITIX.Utility.Communication.Clients.Abstract
{
    /// <summary>
    /// Client for the VELVIREL Gateway; every call takes credentials and an optional proxy.
    /// </summary>
    public interface IKFSClient
    {
        /// <summary>
        /// Callback to update the GatewayClient's internal accessToken when a new one is generated.
        /// </summary>
        Action<string> UpdateAccessTokenCallback { get; set; }
        /// <summary>
        /// Authenticate with the VELVIREL Gateway.
        /// </summary>
        /// <param name="request">
        ///     The request to validate credentials and securely retrieve the accessToken.
        /// </param>
        Task<AccessTokenResponse> Auth(AccessTokenRequest request, OBROVIKProxy proxy = null);

        /// <summary>
        /// Post agent to VELVIREL
        /// </summary>
        /// <param name="request">
        ///     The request to validate credentials and securely retrieve the accessToken.
        /// </param>
        Task<bool> PostAgent(OBROVIKAgentRegistrationRequest agent, AccessTokenRequest request, string mode = null, OBROVIKProxy proxy = null);


        /// <summary>
        /// Get agent from VELVIREL
        /// </summary>
        /// <param name="request">
        ///     The request to validate credentials and securely retrieve the accessToken.
        /// </param>
        Task<GetOBROVIKAgentResponse> GetAgent(string id, AccessTokenRequest request, OBROVIKProxy proxy = null);

        /// <summary>
        /// Reads a single device by id using the given credentials.
        /// </summary>
        Task<GetDeviceResponse> GetDevice(string deviceId, AccessTokenRequest request, OBROVIKProxy proxy = null);

        /// <summary>
        /// Mode is optional and passed along with the device registration.
        /// </summary>
        Task<bool> PostDevice(DeviceRegistrationRequest device, AccessTokenRequest request, string mode = null, OBROVIKProxy proxy = null);

        /// <summary>
        /// Post device consumables to VELVIREL
        /// </summary>
        /// <param name="consumables">
        ///    The list of consumables to be sent in a device consumable request.
        /// </param>
        Task<bool> PostConsumables(PostConsumablesRequest consumables, string deviceId, AccessTokenRequest request, OBROVIKProxy proxy = null);

        /// <summary>
        /// Sends alerts for the given device.
        /// </summary>
        Task<bool> PostAlerts(PostAlertRequest alerts, string deviceId, AccessTokenRequest request, OBROVIKProxy proxy = null);

        /// <summary>
        /// Sends counters for the given device.
        /// </summary>
        Task<bool> PostCounters(PostCountersRequest counters, string deviceId, AccessTokenRequest request, OBROVIKProxy proxy = null);


    }
}
