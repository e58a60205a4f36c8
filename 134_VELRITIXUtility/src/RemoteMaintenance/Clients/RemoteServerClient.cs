using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

namespace VELRITIX.Utility.RemoteMaintenance.Clients
{
    /// <summary>
    /// Posts agent and device entries to a remote maintenance server. The interface is the one
    /// DORDALIXClient uses with such servers: XML bodies under a "request" root (replies under
    /// "response"), a token from /api/auth/token sent as the VelvirelAuth header with the client id,
    /// entries to /api/agents and /api/devices with the mode as the "mode" query value. The client
    /// signs in once, on its first post, with the token request it was given. A reply other than
    /// success throws <see cref="HttpRequestException"/>.
    /// </summary>
    public class RemoteServerClient
    {
        private const string URL_AUTH = "/api/auth/token";
        private const string URL_AGENT = "/api/agents";
        private const string URL_DEVICE = "/api/devices";

        private static readonly HttpClient Http = new HttpClient();
        private static readonly ConcurrentDictionary<Type, XmlSerializer> Serializers = new ConcurrentDictionary<Type, XmlSerializer>();

        private readonly string _serverUrl;
        private readonly GetTokenRequest _authentication;
        private string _accessToken;

        /// <param name="serverUrl">Base address of the server, as the registration settings give it.</param>
        /// <param name="apiLevel">The interface level the caller was written for; no file shows how a
        /// level reaches the server, so it is not sent.</param>
        /// <param name="authentication">The token request the client signs in with.</param>
        public RemoteServerClient(string serverUrl, ApiLevel apiLevel, GetTokenRequest authentication)
        {
            _serverUrl = serverUrl;
            _authentication = authentication;
        }

        public Task PostAgentAsync(PostAgentRequest request)
        {
            return PostAsync(URL_AGENT, null, request);
        }

        public Task PostAgentAsync(PostAgentMode mode, PostAgentRequest request)
        {
            return PostAsync(URL_AGENT, mode, request);
        }

        public Task PostDevicesAsync(PostDeviceMode mode, PostDevicesRequest request)
        {
            return PostAsync(URL_DEVICE, mode, request);
        }

        private async Task PostAsync(string path, Enum mode, GenericRequestType body)
        {
            string accessToken = await GetAccessTokenAsync().ConfigureAwait(false);
            string url = _serverUrl + path + (mode == null ? string.Empty : "?mode=" + ToModeValue(mode));
            using (var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = ToXml(body) })
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("VelvirelAuth",
                    $"access-token=\"{accessToken}\", client-id=\"{_authentication.clientid}\"");
                using (var response = await Http.SendAsync(request).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                }
            }
        }

        private async Task<string> GetAccessTokenAsync()
        {
            if (_accessToken != null)
            {
                return _accessToken;
            }

            using (var response = await Http.PostAsync(_serverUrl + URL_AUTH, ToXml(_authentication)).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                string xml = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                using (var reader = new StringReader(xml))
                {
                    var token = (GetTokenResponse)GetSerializer(typeof(GetTokenResponse), "response").Deserialize(reader);
                    _accessToken = token.accesstoken;
                }
            }
            return _accessToken;
        }

        /// <summary>
        /// The mode name in the lower-case, hyphen-joined form of the modes the program sends
        /// elsewhere ("update-only", "partial"): UpdateOnly gives "update-only".
        /// </summary>
        private static string ToModeValue(Enum mode)
        {
            string name = mode.ToString();
            return string.Concat(name.Select((c, i) => i > 0 && char.IsUpper(c) ? "-" + char.ToLowerInvariant(c) : char.ToLowerInvariant(c).ToString()));
        }

        private static StringContent ToXml(GenericRequestType body)
        {
            using (var writer = new Utf8StringWriter())
            {
                GetSerializer(body.GetType(), "request").Serialize(writer, body);
                return new StringContent(writer.ToString(), Encoding.UTF8, "application/xml");
            }
        }

        /// <summary>
        /// One serializer per type is kept, since a serializer made with overrides is not cached
        /// by the framework.
        /// </summary>
        private static XmlSerializer GetSerializer(Type type, string root)
        {
            return Serializers.GetOrAdd(type, t => new XmlSerializer(t, IgnoreMembersOfEmptyEnums(t), Type.EmptyTypes,
                new XmlRootAttribute(root) { Namespace = string.Empty }, string.Empty));
        }

        /// <summary>
        /// The schema's request and response types include one another, and some of their enums
        /// declare no member (none is known); the serializer refuses such an enum, so the members
        /// typed with it, which could hold no named value anyway, are left out of the XML. The types
        /// are those the serializer reaches from <paramref name="root"/>: base types, included
        /// types and member types.
        /// </summary>
        private static XmlAttributeOverrides IgnoreMembersOfEmptyEnums(Type root)
        {
            var overrides = new XmlAttributeOverrides();
            var seen = new HashSet<Type>();
            var pending = new Stack<Type>();
            pending.Push(root);
            while (pending.Count > 0)
            {
                Type type = pending.Pop();
                if (!type.IsClass || type == typeof(string) || type == typeof(object) || !seen.Add(type))
                {
                    continue;
                }
                if (type.BaseType != null)
                {
                    pending.Push(type.BaseType);
                }
                foreach (XmlIncludeAttribute include in type.GetCustomAttributes<XmlIncludeAttribute>(false))
                {
                    pending.Push(include.Type);
                }
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    Type valueType = property.PropertyType;
                    while (valueType.IsArray)
                    {
                        valueType = valueType.GetElementType();
                    }
                    valueType = Nullable.GetUnderlyingType(valueType) ?? valueType;
                    if (valueType.IsEnum && Enum.GetNames(valueType).Length == 0)
                    {
                        overrides.Add(type, property.Name, new XmlAttributes { XmlIgnore = true });
                        continue;
                    }
                    pending.Push(valueType);
                    foreach (Type argument in valueType.GetGenericArguments())
                    {
                        pending.Push(argument);
                    }
                    foreach (XmlElementAttribute element in property.GetCustomAttributes<XmlElementAttribute>(false))
                    {
                        if (element.Type != null)
                        {
                            pending.Push(element.Type);
                        }
                    }
                }
            }
            return overrides;
        }

        /// <summary>A string writer declaring UTF-8, the encoding the body is sent in.</summary>
        private sealed class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding => Encoding.UTF8;
        }
    }
}
