/*
 * Removes devices from a remote maintenance server by posing as a short-lived tool agent.
 * UnregisterAsync builds a client from a token request, posts the agent, unregisters the given
 * device ids, then unregisters the agent. The builder methods all read the same agent id, fixed
 * per instance, so the token, the agent posts and the device call refer to one agent.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using VELRITIX.Utility.RemoteMaintenance.Clients;
using VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

namespace VELRITIX.Worker.DeviceRegistration.Services
{
    internal class RemoteServerManager
    {
        private readonly string _agentId;
        private readonly RegistrationOptions _options;

        public RemoteServerManager(RegistrationOptions options)
        {
            // Next's upper bound is exclusive, so the suffix runs from 10000 to 99998, e.g.
            // "DRD_TOOL_AGENT_12345".
            _agentId = $"DRD_TOOL_AGENT_{_random.Next(10000, 99999)}";
            _options = options;
        }

        /// <summary>
        /// The calls are awaited in order, so if an earlier one throws, the later ones are not made
        /// and the agent stays posted.
        /// </summary>
        public async Task UnregisterAsync(string[] deviceIds)
        {
            // リモートサーバークライアント初期化
            var client = new RemoteServerClient(_options.ServerUrl, ApiLevel.V1, BuildGetTokenRequest());

            // 装置登録解除
            await client.PostAgentAsync(BuildPostAgentRequest());
            // The device list is sent with the Unregist mode.
            await client.PostDevicesAsync(PostDeviceMode.Unregist, BuildPostDevicesRequest(deviceIds));
            // A second agent request is built with the same agent id and posted with Unregist
            // mode, removing the agent posted above.
            await client.PostAgentAsync(PostAgentMode.Unregist, BuildPostAgentRequest());
        }

        private PostAgentRequest BuildPostAgentRequest()
        {
            return new PostAgentRequest
            {
                agent = new AGENT_ENTRY[]
                {
                    new AGENT_ENTRY
                    {
                        agent_id = _agentId, // 一時的なID
                        agent_properties = new AGENT_PROPERTIES_ENTRY
                        {
                            agent_type = AGENT_TYPE.Tool,
                            version_information = new AGENT_VERSION_ENTRY[]
                            {
                                new AGENT_VERSION_ENTRY
                                {
                                    type = AGENT_VERSION_INFORMATION_TYPE.Firmware,
                                    version = "version" // 固定（卸下では不要）
                                }
                            },
                            capabilities = new AGENT_CAPABILITIES_ENTRY { max_commands = 1 }, // 固定（卸下では不要）
                            time_zone = 900 // 固定（卸下では不要）
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Each id becomes one entry in input order; duplicates are kept and an empty array gives
        /// an empty list.
        /// </summary>
        private PostDevicesRequest BuildPostDevicesRequest(string[] deviceIds)
        {
            return new PostDevicesRequest
            {
                device = deviceIds
                    .Select(id => new DEVICE_ENTRY
                    {
                        device_id = id
                    })
                    .ToArray()
            };
        }

        private GetTokenRequest BuildGetTokenRequest()
        {
            var request = new GetTokenRequest
            {
                clientid = _agentId,
                clientref = AGENT_TYPE.Tool,
                code = _options.AccessCode,
                granttype = TOKEN_GRANT_TYPE.ClientCredentials
            };
            // 認証情報が指定されていたらパスワード認証で接続
            if (_options.Credentials is not null)
            {
                // Password grant replaces the client credentials grant; e.g. user "ops" and access
                // code "A1" give username "ops:A1".
                request.granttype = TOKEN_GRANT_TYPE.Password;
                request.username = _options.Credentials.UserName + ":" + _options.AccessCode;
                request.password = _options.Credentials.Password;
            }
            return request;
        }

        // 意味はないランダム文字列組み立て用
        private static readonly Random _random = new Random();
    }
}
