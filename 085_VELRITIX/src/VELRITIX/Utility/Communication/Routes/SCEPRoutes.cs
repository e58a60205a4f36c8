using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    /// <summary>
    /// Paths for SCEP
    /// </summary>
    public static class SCEPRoutes
    {
        /// <summary>
        /// Type of the service
        /// </summary>
        public const string Type = "scep-service";

        /// <summary>
        /// Import SCEP certificates package route
        /// </summary>
        public const string ImportCertificatePackage = "certificate/import";

        /// <summary>
        /// Cancel Import SCEP certificates package route
        /// </summary>
        public const string CancelImport = "certificate/import/cancel";

        /// <summary>
        /// Import ScepCertificates status route
        /// </summary>
        public const string ImportStatus = "certificate/import/status";

        /// <summary>
        /// Upload SCEP certificates package route
        /// </summary>
        public const string UploadCertificatePackage = "certificate/package-upload";

        /// <summary>
        /// Unenroll certificates and drop scep configuration route
        /// </summary>
        public const string UnenrollCertificatesAndDropScepConfiguration = "unenroll-certificates";

        /// <summary>
        /// Unenroll all certificates route
        /// </summary>
        public const string UnenrollAllCertificates = "unenroll-all-certificates";

        /// <summary>
        /// Enroll certificates for devices route
        /// </summary>
        public const string EnrollCertificates = "certificate/enroll";

        /// <summary>
        /// Clean certificates route
        /// </summary>
        public const string CleanCertificates = "certificate/clean";

        /// <summary>
        /// Schedule certificates route
        /// </summary>
        public const string Schedule = "certificate/schedule-task";

        /// <summary>
        /// Export SCEP certificate route
        /// </summary>
        public const string ExportSCEPCertificate = "certificate/export";

        /// <summary>
        /// Get SCEP Counters route
        /// </summary>
        public const string Counters = "certificate/counters";

        /// <summary>
        /// Get SCEP Counters route for devices
        /// </summary>
        public const string CountersForDevices = "certificate/counters-for-devices";

        /// <summary>
        /// Get SCEP Counters for view route
        /// </summary>
        public const string CountersForView = "certificate/counters-for-view";

        /// <summary>
        /// Check any device enrolled route
        /// </summary>
        public const string IsAnyDeviceEnrolled = "is-any-device-enrolled";

        /// <summary>
        /// Check is any device enrolled on view
        /// </summary>
        public const string IsAnyDeviceEnrolledOnView = "is-any-device-enrolled-on-view";

        /// <summary>
        /// Validate SCEP CA Settings
        /// </summary>
        public const string ValidateCASettings = "settings/validate";

        /// <summary>
        /// Validate SCEP CA Certificate
        /// </summary>
        public const string ValidateCACertificate = "settings/validate-certificate";

        /// <summary>
        /// Adjusts the polling
        /// </summary>
        public const string AdjustScepPolling = "adjust-scep-poll";

        /// <summary>
        /// Returns the base for each scep resource route 
        /// </summary>
        /// <param name="baseAddress">Base address of the scep service.</param>
        /// <returns>Base route for the scep routes.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // The returned address is the base that SCEPRouteHelper takes as baseAddress; the
            // helper itself adds no Type segment, so passing the raw service address there would
            // leave "scep-service" out of the URL.
            return UrlBuilder.Combine(baseAddress, Type);
        }

        /// <summary>
        /// Scep - main resource(controller) with static folders.
        /// </summary>
        /// <param name="baseAddress">Main scep service address.</param>
        /// <param name="resourceRoute">Static folder where the resource lives.</param>
        /// <param name="resourceId">Resource Id</param>
        public static string SCEPRouteHelper(string baseAddress, string resourceRoute, string resourceId = null)
        {
            // Null is the only value that leaves the id out. An empty string is still handed to
            // CombineWithValue, so callers wanting the bare route must pass null rather than an
            // empty value.
            if (resourceId == null)
            {
                // All SCEP routes in this class are fixed paths with no placeholders, so this
                // branch covers every constant; nested ones such as "certificate/import/status" go
                // in whole as one resourceRoute.
                return UrlBuilder.Combine(baseAddress, resourceRoute);
            }

            // Used when an id must follow the fixed route; the id is a separate argument so the
            // route constants stay free of placeholders.
            return UrlBuilder.CombineWithValue(baseAddress, resourceRoute, resourceId);
        }
    }
}
