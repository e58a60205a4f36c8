/*
 * Wraps a server's HTTP API: it registers and reads agents and devices, and posts alert,
 * consumable and counter definitions for one device. Create keeps one instance per base address in
 * a static dictionary guarded by a lock, so every caller of that address shares the instance, its
 * HTTP client and that client's auth header. Each request URL is the base address with path pieces
 * appended. Every call other than Auth hands the HTTP client a callback that authenticates through
 * Auth and then passes the new access token to UpdateAccessTokenCallback.
 */
using NetGW.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using VELRITIX.Utility.Communication.Clients.Abstract;
using VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition;
using VELRITIX.Utility.DomainModel.Gateway;
using VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;
using VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Proxy;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace VELRITIX.Utility.Communication.Clients
{
    public class DORDALIXClient : IKFSClient
    {

        #region Const

        const string URL_AUTH = "/api/auth/token";
        const string URL_AGENT = "/api/agents";
        const string URL_DEVICE = "/api/devices";
        /// <summary>
        /// The {deviceId} placeholders in this and the next two paths are swapped for the caller's
        /// device id with string.Replace, verbatim and unescaped.
        /// </summary>
        const string URL_ALERT_DEFINITION = "/api/devices/{deviceId}/alerts";
        const string URL_CONSUMABLE_DEFINITION = "/api/devices/{deviceId}/consumable";
        const string URL_COUNTER_DEFINITION = "/api/devices/{deviceId}/counters";

        #endregion

        #region Privates

        private ICrossServerHttpClient _client;

        private string _url;

        /// <summary>
        /// Receives the access token after each successful authentication made through
        /// GetTokenIfNotExist; a direct call to Auth does not invoke it.
        /// </summary>
        private Action<string> _updateAccessTokenCallback;

        public Action<string> UpdateAccessTokenCallback
        {
            get => _updateAccessTokenCallback;
            set => _updateAccessTokenCallback = value;
        }

        #endregion

        #region Singleton Pattern

        private static object _syncTool = new object();

        private static readonly Dictionary<string, DORDALIXClient> _instances = new Dictionary<string, DORDALIXClient>();

        /// <summary>
        /// The base address is not a constructor argument; Create sets _url through an object
        /// initializer.
        /// </summary>
        private DORDALIXClient(ICrossServerHttpClient client)
        {
            if (client == null)
                throw new ArgumentNullException(nameof(client));

            _client = client;
        }

        /// <summary>
        /// The client of the process for <paramref name="url"/>: one per server address, so
        /// callers of different addresses do not repoint each other's client.
        /// </summary>
        public static DORDALIXClient Create(string url)
        {
            if (url == null)
                throw new ArgumentNullException(nameof(url));

            lock (_syncTool)
            {
                if (!_instances.TryGetValue(url, out var instance))
                {
                    // The instance is built and stored inside the lock, so two threads asking for
                    // the same new address get the same object.
                    instance = new DORDALIXClient(new CrossServerHttpClient()) { _url = url };
                    _instances[url] = instance;
                }
                return instance;
            }
        }
        #endregion

        #region Public Region

        /// <summary>
        /// Returns false without a request when agent is null, and true only for status 200; a 201
        /// or 204 also yields false.
        /// </summary>
        public async Task<bool> PostAgent(OBROVIKAgentRegistrationRequest agent, AccessTokenRequest request, string mode = null, OBROVIKProxy proxy = null)
        {
            if (agent == null)
                return false;

            var response = await (_client.Post(GetRequestChain(URL_AGENT), agent, proxy, async () =>
            {
                await GetTokenIfNotExist(request, proxy);
            })); ;

            return response.StatusCode == System.Net.HttpStatusCode.OK;
        }

        public async Task<GetOBROVIKAgentResponse> GetAgent(string id, AccessTokenRequest request, OBROVIKProxy proxy = null)
        {
            return await _client.Get<GetOBROVIKAgentResponse>(GetRequestChain(URL_AGENT, "/", id), proxy, async () =>
            {
                await GetTokenIfNotExist(request, proxy);
            });
        }

        public async Task<GetDeviceResponse> GetDevice(string deviceId, AccessTokenRequest request, OBROVIKProxy proxy = null)
        {
            return await _client.Get<GetDeviceResponse>(GetRequestChain(URL_DEVICE, "/", deviceId), proxy, async () =>
            {
                await GetTokenIfNotExist(request, proxy);
            });
        }

        public async Task<bool> PostDevice(DeviceRegistrationRequest device, AccessTokenRequest request, string mode = null, OBROVIKProxy proxy = null)
        {
            if (device == null)
                return false;

            string url = GetRequestChain(URL_DEVICE);
            if(mode != null)
            {
                url += "?mode=" + mode;
            }
            var response = await (_client.Post(url, device, proxy, async () =>
            {
                await GetTokenIfNotExist(request, proxy);
            })); ;

            return response.StatusCode == System.Net.HttpStatusCode.OK;
        }

        /// <summary>
        /// Returns null without a network call when request is null, and also when the server
        /// answers with a status this method does not handle.
        /// </summary>
        public async Task<AccessTokenResponse> Auth(AccessTokenRequest request, OBROVIKProxy proxy = null)
        {
            AccessTokenResponse response = null;
            if (request != null)
            {
                // Passes a null callback, so the token request does not itself trigger
                // authentication.
                var httpResponse = await _client.Post(GetRequestChain(URL_AUTH), request, proxy, null);

                // The 401 or 403 body is read as an XML ErrorResponse, and its Code forms the
                // message key, e.g. code "E1" throws "str_lbl-E1".
                if (httpResponse.StatusCode == System.Net.HttpStatusCode.Unauthorized || httpResponse.StatusCode == System.Net.HttpStatusCode.Forbidden)
                {
                    var errorResponse = XMLHelper.Deserilize<ErrorResponse>(await httpResponse.Content.ReadAsStringAsync());
                    throw new HttpRequestException($"str_lbl-{errorResponse.Code}");
                }
                else if (httpResponse.StatusCode == System.Net.HttpStatusCode.NotFound)
                {
                    throw new HttpRequestException($"str_lbl-notfound");
                }
                else if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var stringResult = await httpResponse.Content.ReadAsStringAsync();
                    response = XMLHelper.Deserilize<AccessTokenResponse>(stringResult);

                    // The header value has the form access-token="abc", client-id="id", with the
                    // scheme VelvirelAuth.
                    var authInfo = $"access-token=\"{response.AccessToken}\", client-id=\"{request.ClientId}\"";
                    // The header is set on the HTTP client shared by this address, so every later
                    // request from any caller of it carries this token and client id.
                    await _client.SetAuthHeader(new AuthenticationHeaderValue("VelvirelAuth", authInfo));
                }
            }
            else
                response = null;
            return response;
        }

        /// <summary>
        /// With a null deviceId, Replace removes the placeholder, so the path becomes
        /// "/api/devices//alerts".
        /// </summary>
        public async Task<bool> PostAlerts(PostAlertRequest alerts, string deviceId, AccessTokenRequest request, OBROVIKProxy proxy = null)
        {
            if (alerts != null)
            {
                string url = GetRequestChain(URL_ALERT_DEFINITION);
                url = url.Replace("{deviceId}", deviceId);
                var httpResponse = await (_client.Post(url, alerts, proxy, async () =>
                {
                    await GetTokenIfNotExist(request, proxy);
                }));
                // Only status 200 counts as success; a null alerts object returns false without a
                // request.
                return httpResponse.StatusCode == System.Net.HttpStatusCode.OK;
            }
            return false;
        }

        /// <summary>
        /// Same flow as PostAlerts, posting consumables to the device's consumable path.
        /// </summary>
        public async Task<bool> PostConsumables(PostConsumablesRequest consumables, string deviceId, AccessTokenRequest request, OBROVIKProxy proxy = null)
        {
            if (consumables != null)
            {
                string url = GetRequestChain(URL_CONSUMABLE_DEFINITION);
                url = url.Replace("{deviceId}", deviceId);
                var httpResponse = await (_client.Post(url, consumables, proxy, async () =>
                {
                    await GetTokenIfNotExist(request, proxy);
                }));
                return httpResponse.StatusCode == System.Net.HttpStatusCode.OK;
            }
            return false;
        }

        /// <summary>
        /// Same flow as PostAlerts, posting counters to the device's counters path.
        /// </summary>
        public async Task<bool> PostCounters(PostCountersRequest counters, string deviceId, AccessTokenRequest request, OBROVIKProxy proxy = null)
        {
            if (counters != null)
            {
                string url = GetRequestChain(URL_COUNTER_DEFINITION);
                url = url.Replace("{deviceId}", deviceId);
                var httpResponse = await (_client.Post(url, counters, proxy, async () =>
                {
                    await GetTokenIfNotExist(request, proxy);
                }));
                return httpResponse.StatusCode == System.Net.HttpStatusCode.OK;
            }
            return false;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Concatenates the pieces onto the base address in order with no separators added; null
        /// pieces add nothing.
        /// </summary>
        private string GetRequestChain(params string[] urls)
        {
            string newUrl = _url;
            foreach (var url in urls)
            {
                newUrl += url;
            }

            return newUrl;
        }

        /// <summary>
        /// Authenticates on every call and does not check for a token already held.
        /// </summary>
        private async Task GetTokenIfNotExist(AccessTokenRequest request, OBROVIKProxy proxy = null)
        {
            var response = await Auth(request, proxy);
            // The callback is skipped when Auth returned null, meaning a null request or an
            // unhandled status; a 401, 403 or 404 throws out of Auth before this line.
            if (UpdateAccessTokenCallback != null && response != null)
            {
                UpdateAccessTokenCallback(response.AccessToken);
            }
        }
        #endregion
    }
}
