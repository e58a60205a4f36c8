using System;
using System.Net.Http;
using VELRITIX.Utility.Communication.Clients.Scep.Utils;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Client;
using VELRITIX.Utility.DomainModel.SystemConfiguration.Enums;
using Org.BouncyCastle.Math.EC;

namespace Scep
{
    /// <summary>
    /// Internal class containing environment information for SCEP operations
    /// </summary>
    internal class ScepClientContext
    {
        private readonly HttpClient httpClient;
        private readonly ScepEndpoints endpoints;
        private readonly CaCertificates caCertificates;
        private readonly ScepCapabilities capabilities;

        /// <summary>
        /// Holds the shared client, endpoints, CA certificates and capabilities for one server.
        /// </summary>
        public ScepClientContext(HttpClient httpClient, ScepEndpoints endpoints, CaCertificates caCertificates, ScepCapabilities capabilities)
        {
            this.httpClient = httpClient;
            this.endpoints = endpoints;
            this.caCertificates = caCertificates;
            this.capabilities = capabilities;
        }
        public HttpClient GetHttpClient() => httpClient;

        public ScepEndpoints GetEndpoints() => endpoints;

        public CaCertificates GetCaCertificates() => caCertificates;

        public ScepCapabilities GetConfiguration() => capabilities;

    }

    /// <summary>
    /// Class generating SCEP endpoint paths for various types of servers
    /// </summary>
    internal class ScepEndpoints
    {
        private readonly string baseUrl;
        /// <summary>
        /// The base URL is fixed at construction; an unsupported server type throws here.
        /// </summary>
        public ScepEndpoints(string host, ScepServerType serverType)
        {
            baseUrl = BuildBaseUrl(host, serverType);
        }

        /// <summary>
        /// URI to retrieve CA (Intermediate) server capabilities
        /// </summary>
        public Uri GetCaCapsUri()
        {
            // The message parameter is required by the URL shape but its value is not used for
            // this operation.
            return new Uri(baseUrl + "?operation=GetCACaps&message=ignored");
        }

        /// <summary>
        /// URI to retrieve CA (Intermediate) certificates.
        /// </summary>
        public Uri GetCaCertUri()
        {
            return new Uri(baseUrl + "?operation=GetCACert&message=ignored");
        }

        /// <summary>
        /// URI for the SCEP Gateway request.
        /// </summary>
        public Uri GetPkiOperationUri()
        {
            // Without a message parameter, the request body carries the message.
            return new Uri(baseUrl + "?operation=PKIOperation");
        }

        public Uri GetPkiOperationUriWithMessage(string message)
        {
            // The message is appended as given, so the caller must URL-encode it first.
            return new Uri(baseUrl + "?operation=PKIOperation&message=" + message);
        }

        /// <summary>
        /// URI of a PKI operation sent by POST (the message is the body).
        /// </summary>
        public Uri CreatePostPath() => GetPkiOperationUri();

        /// <summary>
        /// URI of a PKI operation sent by GET with the (URL-escaped) message.
        /// </summary>
        public Uri CreateGetPath(string message) => GetPkiOperationUriWithMessage(message);

        public Uri GetNextCaCertUri()
        {
            return new Uri(baseUrl + "?operation=GetNextCACert&message=ignored");
        }

        private string BuildBaseUrl(string host, ScepServerType serverType)
        {
            // Only this server type is supported; host is expected without a trailing slash, e.g.
            // a host value gives host + "/certsrv/mscep/".
            if (serverType == ScepServerType.NDES)
            {
                return host + "/certsrv/mscep/";
            }

            throw new ArgumentException("serverType");
        }
    }
}
