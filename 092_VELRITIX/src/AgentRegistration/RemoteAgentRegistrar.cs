/*
 * Registers a remote maintenance agent with a server and attaches a list of device IDs to it.
 * `RegisterAsync` builds one client whose authentication comes from `GetTokenRequest`, then makes
 * three posts in order: the agent entry, the device list in `ReplaceDevices` mode, and the same
 * agent entry again in `BackOff` mode. Each registrar instance picks a random agent ID once, in
 * its constructor. The token request and both agent posts all use that same ID.
 */
using VELRITIX.AccessDevice.DeviceRegistration.Interfaces;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using VELRITIX.Utility.RemoteMaintenance.Clients;
using VELRITIX.Utility.RemoteMaintenance.Exceptions;
using VELRITIX.Utility.RemoteMaintenance.Extensions;
using VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

namespace AgentRegistration
{
    /// <summary>
    /// Handles device registration operations.
    /// </summary>
    internal class RemoteAgentRegistrar
    {
        /// <summary>
        /// This generator is shared by every instance through the static constructor, so agents
        /// created one after another still draw from a single sequence.
        /// </summary>
        private static readonly Random _random;
        private readonly string _agentId;
        private readonly RegistrationOptions _options;
        
        static RemoteAgentRegistrar()
        {
            _random = new Random();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteAgentRegistrar"/> class.
        /// </summary>
        /// <param name="options">Registration options.</param>
        public RemoteAgentRegistrar(RegistrationOptions options)
        {
            // `Random.Next` excludes its upper bound, so the suffix falls in 10000–99998; for
            // example, a draw of 12345 yields `DRD_TOOL_AGENT_12345`.
            _agentId = $"DRD_TOOL_AGENT_{_random.Next(minValue: 10000, maxValue: 99999)}";
            _options = options;
        }

        /// <summary>
        /// Executes the registration process.
        /// </summary>
        /// <param name="deviceIds">Collection of device IDs to register.</param>
        /// <returns>Task representing the asynchronous operation.</returns>
        public async Task RegisterAsync(string[] deviceIds)
        {
            // Authentication is fixed when the client is built, so the grant type chosen in
            // `GetTokenRequest` applies to all three posts below.
            var remoteServerClient = new RemoteServerClient(serverUrl: _options.ServerUrl, apiLevel: ApiLevel.ApiLevel4, authentication: GetTokenRequest());

            await remoteServerClient.PostAgentAsync(PostAgentRequest());
            
            // The device post comes between the two agent posts, and each call is awaited, so the
            // devices are sent only after the first agent post completes.
            await remoteServerClient.PostDevicesAsync(mode: PostDeviceMode.ReplaceDevices, PostDevicesRequest(deviceIds));

            await remoteServerClient.PostAgentAsync(mode: PostAgentMode.BackOff, PostAgentRequest());
        }

        /// <summary>
        /// A fresh request object is built on each call, but both agent posts carry identical
        /// content, keyed by `_agentId`.
        /// </summary>
        private PostAgentRequest PostAgentRequest()
        {
            return new PostAgentRequest
            {
                agent = [new AGENT_ENTRY
                {
                    agent_id = _agentId,
                    agent_properties = new AGENT_PROPERTIES_ENTRY
                    {
                        agent_type = AGENT_TYPE.DMONX,
                        version_information =
                        [
                            new AGENT_VERSION_ENTRY
                            {
                                type = AGENT_VERSION_INFORMATION_TYPE.AGENT_VERSION,
                                version = "version"
                            }
                        ],
                        capabilities = new AGENT_CAPABILITIES_ENTRY
                        {
                            max_commands = 1
                        },
                        time_zone = 900
                    }
                }]
            };
        }
         
        /// <summary>
        /// Produces one entry per ID in input order; an empty array yields an empty device list,
        /// and a null array makes LINQ `Select` throw `ArgumentNullException`.
        /// </summary>
        private PostDevicesRequest PostDevicesRequest(string[] deviceIds)
        {
            return new PostDevicesRequest
            {
                device = deviceIds.Select(deviceId => new DEVICE_ENTRY { device_id = deviceId }).ToArray()
            };
        }

        /// <summary>
        /// By default the token uses the agent grant with the access code as `code`.
        /// </summary>
        private GetTokenRequest GetTokenRequest()
        {
            var request = new GetTokenRequest
            {
                clientid = _agentId,
                clientref = AGENT_TYPE.DMONX,
                code = _options.AccessCode,
                granttype = TOKEN_GRANT_TYPE.DOMAIN_OWNER_AGENT
            };

            // When credentials are supplied, the grant switches to user, and the user name is
            // joined to the access code with a colon, e.g. `name` and `code` become `name:code`.
            if (_options.Credentials is not null)
            {
                request.granttype = TOKEN_GRANT_TYPE.USER;
                request.username = $"{_options.Credentials.UserName}:{_options.AccessCode}";
                request.password = _options.Credentials.Password;
            }

            return request;
        }
    }
}
