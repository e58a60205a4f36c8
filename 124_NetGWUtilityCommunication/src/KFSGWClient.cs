/*
 * Talks to the cloud server's HTTP interface for agents, devices, packages, device data and
 * reserved tasks, with one shared instance per base address handed out by Create. Every request
 * path is the trimmed base address plus a route constant, and ids and query values are escaped
 * with Uri.EscapeDataString. Calls that need authentication hand the HTTP client a callback that
 * runs Auth. A successful Auth sets the authorization header on that client and reports the new
 * token through UpdateAccessTokenCallback. Posts return true only for status 200, except that
 * device registration also accepts 201 and device data throws on 404.
 */
namespace NetGW.Utility.Communication
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    using System.Xml.Linq;
    using NetGW.Utility.Communication.Abstract;
    using NetGW.Utility.Communication.Helpers;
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
    /// <see cref="IKFSGWClient"/> on the XML interface of the cloud fleet server. One instance
    /// serves each server address; <see cref="Create"/> gives the one of an address.
    /// </summary>
    public class KFSGWClient : IKFSGWClient
    {
        /// <summary>
        /// Routes are appended to the base address. Routes holding {agentId} or {deviceId} are
        /// filled in by string replacement before use.
        /// </summary>
        private const string URL_AUTH = "/api/auth/token";
        private const string URL_AGENT = "/api/agents";
        private const string URL_AGENT_CONFIG_UPDATE = "/api/agents/config-update";
        private const string URL_AGENT_DEVICES = "/api/agents/{agentId}/devices";
        private const string URL_PACKAGE = "/api/packages";
        private const string URL_DEVICE = "/api/devices";
        private const string URL_DEVICE_CONFIG_UPDATE = "/api/devices/config-update";
        private const string URL_ALERT_DEFINITION = "/api/devices/{deviceId}/alerts";
        private const string URL_CONSUMABLE_DEFINITION = "/api/devices/{deviceId}/consumable";
        private const string URL_COUNTER_DEFINITION = "/api/devices/{deviceId}/counters";
        private const string URL_RESERVED_TASKS = "/api/reserved-tasks";

        /// <summary>
        /// SyncRoot guards Instances, which keeps one client per trimmed base address for the rest
        /// of the process.
        /// </summary>
        private static readonly object SyncRoot = new object();
        private static readonly Dictionary<string, KFSGWClient> Instances = new Dictionary<string, KFSGWClient>();

        private readonly ICrossServerHttpClient client;
        /// <summary>
        /// Set once by Create right after construction; Url puts it in front of every route.
        /// </summary>
        private string url;

        private KFSGWClient(ICrossServerHttpClient client)
        {
            this.client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc />
        public Action<string> UpdateAccessTokenCallback { get; set; }

        /// <summary>
        /// The client of the process for <paramref name="url"/>.
        /// </summary>
        public static KFSGWClient Create(string url)
        {
            if (url == null)
            {
                throw new ArgumentNullException(nameof(url));
            }

            lock (SyncRoot)
            {
                // Trimming the trailing slash makes an address with and without its final slash
                // share one instance. It also stops routes, which all begin with a slash, from
                // producing a double slash.
                url = url.TrimEnd('/');
                if (!Instances.TryGetValue(url, out var instance))
                {
                    // The new instance and its own CrossServerHttpClient are created inside the
                    // lock, so two threads asking for the same address get the same instance.
                    instance = new KFSGWClient(new CrossServerHttpClient());
                    instance.url = url;
                    Instances[url] = instance;
                }

                return instance;
            }
        }

        /// <inheritdoc />
        public async Task<AccessTokenResponse> Auth(AccessTokenRequest request, GWProxy proxy = null, bool applyToken = true, bool throwOnRejection = false)
        {
            // A null request returns null before any request is sent, so a sign-in without
            // credentials does nothing.
            if (request == null)
            {
                return null;
            }

            // The auth post passes null as its sign-in, which keeps Auth from calling itself.
            using (var response = await this.client.Post(this.Url(URL_AUTH), request, proxy, null))
            {
                var content = await response.Content.ReadAsStringAsync();
                // 401 and 403 are rejections. With throwOnRejection the caller gets an exception
                // whose message is str_lbl- followed by the server's error code, or str_lbl- alone
                // when the reply has none; otherwise the result is null.
                if (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.Forbidden)
                {
                    if (throwOnRejection)
                    {
                        throw new HttpRequestException($"str_lbl-{ReadErrorCode(content)}");
                    }

                    return null;
                }

                // 404 follows the same rule with the fixed text notfound. Any other status that is
                // not 200 returns null without throwing, whatever throwOnRejection says.
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    if (throwOnRejection)
                    {
                        throw new HttpRequestException("str_lbl-notfound");
                    }

                    return null;
                }

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    return null;
                }

                // With applyToken false, a caller can check credentials and get the token without
                // changing the header the client sends.
                var token = XMLHelper.Deserilize<AccessTokenResponse>(content);
                if (token != null && applyToken)
                {
                    await this.client.SetAuthHeader(CreateAuthHeader(token.AccessToken, request.ClientId));
                    // The callback receives only the access token; the refresh token from the
                    // reply is not passed on here.
                    this.UpdateAccessTokenCallback?.Invoke(token.AccessToken);
                }

                return token;
            }
        }

        /// <inheritdoc />
        public async Task<bool> PostAgent(AgentRegistrationRequest agent, AccessTokenRequest request, string mode = null, GWProxy proxy = null)
        {
            if (agent == null)
            {
                return false;
            }

            // When mode is given, it becomes a ?mode= query on the agent route.
            return await this.PostIsOk(WithMode(this.Url(URL_AGENT), mode), agent, request, proxy);
        }

        /// <inheritdoc />
        public async Task<bool> PostAgentConfigUpdate(AgentConfigUpdateRequest update, AccessTokenRequest request, GWProxy proxy = null)
        {
            if (update == null)
            {
                return false;
            }

            return await this.PostIsOk(this.Url(URL_AGENT_CONFIG_UPDATE), update, request, proxy);
        }

        /// <inheritdoc />
        public Task<GetAgentResponse> GetAgent(string agentId, AccessTokenRequest request, GWProxy proxy = null)
        {
            // The id is escaped before it is appended after a slash, so an id containing a slash
            // stays one path segment.
            return this.client.Get<GetAgentResponse>(this.Url(URL_AGENT, "/", Uri.EscapeDataString(agentId)), proxy, this.SignIn(request, proxy));
        }

        /// <inheritdoc />
        public Task<List<DeviceListEntry>> GetAgentDevices(string agentId, AccessTokenRequest request, string status, GWProxy proxy = null)
        {
            // The agent id replaces the placeholder inside the route. A non-empty status is added
            // as the only query parameter.
            var path = this.Url(URL_AGENT_DEVICES.Replace("{agentId}", Uri.EscapeDataString(agentId)));
            if (!string.IsNullOrEmpty(status))
            {
                path += "?status=" + Uri.EscapeDataString(status);
            }

            return this.client.Get<List<DeviceListEntry>>(path, proxy, this.SignIn(request, proxy));
        }

        /// <inheritdoc />
        public Task<GetPackageResponse> GetPackageInfo(AccessTokenRequest request, GWProxy proxy = null, string packageType = null)
        {
            var path = this.Url(URL_PACKAGE);
            if (!string.IsNullOrEmpty(packageType))
            {
                path += "?type=" + Uri.EscapeDataString(packageType);
            }

            return this.client.Get<GetPackageResponse>(path, proxy, this.SignIn(request, proxy));
        }

        /// <inheritdoc />
        public Task<Stream> GetPackageStream(string url, AccessTokenRequest request, GWProxy proxy = null)
        {
            // The url is passed to the client as given, without the base address in front of it.
            return this.client.GetContentAsStream(url, proxy, this.SignIn(request, proxy));
        }

        /// <inheritdoc />
        public Task<DeviceDescription> GetDevice(string deviceId, AccessTokenRequest request, GWProxy proxy = null)
        {
            return this.client.Get<DeviceDescription>(this.Url(URL_DEVICE, "/", Uri.EscapeDataString(deviceId)), proxy, this.SignIn(request, proxy));
        }

        /// <inheritdoc />
        public async Task<OperationStatusInfo> PostDeviceWithOperationStatusInfo(DeviceRegistrationRequest device, AccessTokenRequest request,
            string mode = null, GWProxy proxy = null, string accessToken = null, Action<string, string> onCreated = null)
        {
            // A null device fails the same way as a rejected post, and no request is sent.
            if (device == null)
            {
                return OperationStatusInfo.FailPostDevice;
            }

            Func<Task> signIn;
            // Without its own access token, the post signs in with the gateway's token request.
            // With one, that token goes straight into the header and no sign-in runs before the
            // post.
            if (string.IsNullOrEmpty(accessToken))
            {
                signIn = this.SignIn(request, proxy);
            }
            else
            {
                // The device's own token is used; no sign-in with the gateway's credentials.
                await this.client.SetAuthHeader(CreateAuthHeader(accessToken, request?.ClientId));
                signIn = null;
            }

            using (var response = await this.client.Post(WithMode(this.Url(URL_DEVICE), mode), device, proxy, signIn))
            {
                // Both 200 and 201 count as a registered device; every other status returns
                // FailPostDevice.
                if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.Created)
                {
                    return OperationStatusInfo.FailPostDevice;
                }

                // The reply body is read for tokens only when the caller asked for them. onCreated
                // gets the access token and then the refresh token, and it is not called when the
                // reply has no access token.
                if (onCreated != null)
                {
                    var tokens = XMLHelper.Deserilize<AccessTokenResponse>(await response.Content.ReadAsStringAsync());
                    if (tokens != null && !string.IsNullOrEmpty(tokens.AccessToken))
                    {
                        onCreated(tokens.AccessToken, tokens.RefreshToken);
                    }
                }

                return OperationStatusInfo.Success;
            }
        }

        /// <inheritdoc />
        public async Task<bool> PostDeviceConfigUpdate(DeviceConfigUpdateRequest update, AccessTokenRequest request, GWProxy proxy = null)
        {
            if (update == null)
            {
                return false;
            }

            return await this.PostIsOk(this.Url(URL_DEVICE_CONFIG_UPDATE), update, request, proxy);
        }

        /// <inheritdoc />
        public Task<bool> PostAlerts(PostAlertRequest alerts, string deviceId, AccessTokenRequest request, GWProxy proxy = null)
        {
            // Alerts, consumables and counters all go through PostDeviceData and differ only in
            // their route.
            return this.PostDeviceData(URL_ALERT_DEFINITION, alerts, deviceId, request, proxy);
        }

        /// <inheritdoc />
        public Task<bool> PostConsumables(PostConsumablesRequest consumables, string deviceId, AccessTokenRequest request, GWProxy proxy = null)
        {
            return this.PostDeviceData(URL_CONSUMABLE_DEFINITION, consumables, deviceId, request, proxy);
        }

        /// <inheritdoc />
        public Task<bool> PostCounters(PostCountersRequest counters, string deviceId, AccessTokenRequest request, GWProxy proxy = null)
        {
            return this.PostDeviceData(URL_COUNTER_DEFINITION, counters, deviceId, request, proxy);
        }

        /// <inheritdoc />
        public Task<ReservedTaskResponse> GetReservedTasks(AccessTokenRequest request, GWProxy proxy = null)
        {
            return this.client.Get<ReservedTaskResponse>(this.Url(URL_RESERVED_TASKS), proxy, this.SignIn(request, proxy));
        }

        /// <inheritdoc />
        public Task<ReservedTask> GetReservedTask(string taskId, AccessTokenRequest request, GWProxy proxy = null)
        {
            return this.client.Get<ReservedTask>(this.Url(URL_RESERVED_TASKS, "/", Uri.EscapeDataString(taskId)), proxy, this.SignIn(request, proxy));
        }

        /// <inheritdoc />
        public Task<bool> PostReservedTaskProgress(string taskId, List<ReservedTaskProgress> progresses, AccessTokenRequest request, GWProxy proxy = null)
        {
            // Progress is posted to the task's own /progress sub-route, and the result is true
            // only for status 200.
            return this.PostIsOk(this.Url(URL_RESERVED_TASKS, "/", Uri.EscapeDataString(taskId), "/progress"), progresses, request, proxy);
        }

        /// <summary>
        /// Posts data of one device; the server not knowing the device raises
        /// <see cref="DeviceNotRegisteredException"/>.
        /// </summary>
        private async Task<bool> PostDeviceData<T>(string route, T data, string deviceId, AccessTokenRequest request, GWProxy proxy)
        {
            if (data == null)
            {
                return false;
            }

            // A null device id is replaced by an empty string, so EscapeDataString does not throw
            // and the route becomes, for example, /api/devices//alerts.
            var path = this.Url(route.Replace("{deviceId}", Uri.EscapeDataString(deviceId ?? string.Empty)));
            using (var response = await this.client.Post(path, data, proxy, this.SignIn(request, proxy)))
            {
                // A 404 is treated as the device being unknown and surfaces as an exception. Any
                // other status that is not 200 returns false.
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new DeviceNotRegisteredException();
                }

                return response.StatusCode == HttpStatusCode.OK;
            }
        }

        private async Task<bool> PostIsOk<T>(string path, T body, AccessTokenRequest request, GWProxy proxy)
        {
            // Only the status code is used; the body is never read, and the response is disposed
            // before the method returns.
            using (var response = await this.client.Post(path, body, proxy, this.SignIn(request, proxy)))
            {
                return response.StatusCode == HttpStatusCode.OK;
            }
        }

        /// <summary>
        /// The sign-in run before each call: it renews the token with the token request.
        /// </summary>
        private Func<Task> SignIn(AccessTokenRequest request, GWProxy proxy)
        {
            // Auth runs with its defaults, so each sign-in applies the new token and returns null
            // on rejection rather than throwing. The callback discards the token it gets back.
            return async () => await this.Auth(request, proxy);
        }

        private string Url(params string[] parts)
        {
            // The parts are joined with no separator, so callers supply the slashes. For example,
            // Url("/api/devices", "/", "abc") gives the base address followed by /api/devices/abc.
            return this.url + string.Concat(parts);
        }

        private static string WithMode(string path, string mode)
        {
            // The escaped mode is added as the first query parameter, because the paths passed
            // here carry no query yet.
            return string.IsNullOrEmpty(mode) ? path : path + "?mode=" + Uri.EscapeDataString(mode);
        }

        private static AuthenticationHeaderValue CreateAuthHeader(string accessToken, string clientId)
        {
            // The value puts the token and the client id as quoted pairs under the VelvirelAuth
            // scheme. A null client id gives an empty quoted value.
            return new AuthenticationHeaderValue("VelvirelAuth", $"access-token=\"{accessToken}\", client-id=\"{clientId}\"");
        }

        /// <summary>
        /// The code element of the server's XML error reply; empty when the reply has none.
        /// </summary>
        private static string ReadErrorCode(string content)
        {
            try
            {
                var root = XDocument.Parse(content).Root;
                // A code child element is preferred over a code attribute on the root. Text that
                // is not XML, including an empty body, gives an empty string instead of an
                // exception.
                return root?.Element("code")?.Value ?? root?.Attribute("code")?.Value ?? string.Empty;
            }
            catch (System.Xml.XmlException)
            {
                return string.Empty;
            }
        }
    }
}
