/*
 * Defines the certificate service's root segment and its relative routes. These cover upload,
 * import, delete, protocol assignment, viewing and export, SCEP settings and revocation checks.
 * GetMainUrl yields the service root, and CertificateRouteHelper appends a route to a given
 * address, substituting an id when one is passed.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes;

public class CertificateRoutes
{
    #region Main

    public const string RootURI = "certificate-service";
    #endregion Main

    #region CertificateService
        
    public const string UploadCertificate = "certificate/upload";
    public const string ImportCertificate = "certificate/import";
    public const string DeleteCertificates = "certificate/delete";
    public const string AssignProtocols = "certificate/assign";
    public const string UploadCertificateConfiguration = "configuration/upload";
    /// <summary>
    /// Placeholder kinds differ by route. A certificate number is used here and in
    /// ExportCertificate, a task id in the CSR, SCEP-from-database and revocation-status routes,
    /// and a device id in the protocol and constraint lookups.
    /// </summary>
    public const string ViewCertificate = "certificate/{certificateNumber}/view";
    public const string ViewCsrCertificate = "certificate/{taskId}/view-csr-certificate";
    public const string CreateViewCsrCertificate = "certificate/create-view-csr-certificate";
    public const string ExportCertificate = "certificate/{certificateNumber}/export";
    public const string GetAvailableProtocols = "certificate/{deviceId}/available-protocols";

    public const string GetCertificateConstraints = "certificate/{deviceId}/certificate-constraints";
    /// <summary>
    /// The SCEP and revocation action routes have no placeholder, so the helper returns them
    /// unchanged whatever id it is given.
    /// </summary>
    public const string AddScepSettings = "certificate/add-scep-settings";
    public const string EditScepSettings = "certificate/edit-scep-settings";
    public const string GetScepSettings = "certificate/get-scep-settings";
    public const string GetScepSettingsFromDb = "certificate/{taskId}/get-scep-settings-from-db";
    public const string CheckRevocationStatus = "certificate/check-revocation-status";
    public const string GetRevocationStatus = "certificate/{taskId}/get-revocation-status";
    public const string ClearScepSettings = "certificate/clear-scep-settings";
    public const string RenewDeviceScepCertificate = "certificate/renew-scep-certificate";
    public const string GetOperations = "operations";
    public const string GetModel = "model";

    #endregion CertificateService

    #region Helpers
        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, RootURI);
        }
        
        /// <summary>
        /// The address parameter is used as the base as given. With "7", ViewCertificate becomes
        /// "&lt;address&gt;/certificate/7/view".
        /// </summary>
        public static string CertificateRouteHelper(string mainRuleManagerAddress, String resourceRoute, String resourceId = null)
        {
            return resourceId == null ? UrlBuilder.Combine(mainRuleManagerAddress, resourceRoute) :  UrlBuilder.CombineWithValue(mainRuleManagerAddress, resourceRoute, resourceId);
        }
        #endregion Helpers
}
