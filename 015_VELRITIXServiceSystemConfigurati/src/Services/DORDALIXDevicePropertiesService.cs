/*
 * Stores and reads the base address of a device-properties site in system configuration, under the
 * key DordalixUrlGenerator.UrlKey. SetOrUpdateDevicePropertiesUrl accepts only an absolute http or
 * https address with no path or query. It trims the trailing slash and saves the result.
 * GetSiteUrl reads the same key back. The URL template comes from the generator, not from the
 * store.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.SystemConfiguration.Helpers;
using VELRITIX.Service.SystemConfiguration.Services.Abstract;
using Microsoft.Extensions.Logging;
using System;

namespace VELRITIX.Service.SystemConfiguration.Services
{
    public class DORDALIXDevicePropertiesService : IKFSDevicePropertiesService
    {
        #region Init

        ISystemConfigurationDataAccess dataAccess;
        ILogger<DORDALIXDevicePropertiesService> logger;

        public DORDALIXDevicePropertiesService(ISystemConfigurationDataAccess dataAccess,
                                          ILogger<DORDALIXDevicePropertiesService> logger)
        {
            this.dataAccess = dataAccess;
            this.logger = logger;
        }

        #endregion

        #region Public methods

        public void SetOrUpdateDevicePropertiesUrl(string url)
        {
            // Null, empty and whitespace-only input all raise ArgumentNullException before any
            // parsing takes place.
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentNullException("url");
            }

            Uri parsedUri;

            bool validUri =
                Uri.TryCreate(url, UriKind.Absolute, out parsedUri) &&
                parsedUri.IsAbsoluteUri &&
                (parsedUri.Scheme == "http" || parsedUri.Scheme == "https") &&
                parsedUri.PathAndQuery == "/";

            if (!validUri)
            {
                throw new ArgumentException("Dordalix url invalid (expected http/s url without path)");
            }

            // The input is stored without its trailing "/", since the URL templates add the path
            // with its own "/", under the same key that GetSiteUrl reads.
            dataAccess.SetValue(DordalixUrlGenerator.UrlKey, url.TrimEnd('/'));
        }

        /// <summary>
        /// The template comes from DordalixUrlGenerator and does not read the stored site address.
        /// </summary>
        public string GetDevicePropertiesUrlTemplate()
        {
            return DordalixUrlGenerator.GetDevicePropertiesUrlTemplate();
        }

        public string GetSiteUrl()
        {
            return dataAccess.GetValue(DordalixUrlGenerator.UrlKey);
        }

        #endregion
    }
}
