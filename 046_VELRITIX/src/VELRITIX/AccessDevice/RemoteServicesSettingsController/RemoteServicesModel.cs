namespace VELRITIX.AccessDevice.RemoteServicesSettingsController
{
    /// <summary>
    /// RemoteService class
    /// </summary>
    public class RemoteServicesModel
    {
        /// <summary>
        /// proxyNewModel
        /// </summary>
        public bool ProxyNewModel { get; set; }

        /// <summary>
        /// Connection mode
        /// </summary>
        public bool ConnectionModeSupport { get; set; }

        /// <summary>
        /// Model name
        /// </summary>
        public string ModelName { get; set; }

        /// <summary>
        /// Not read from the model list, so it keeps whatever the caller assigns.
        /// </summary>
        public string ModelType { get; set; }

        /// <summary>
        /// Remote Operation
        /// </summary>
        public bool RemoteOperationSupport { get; set; }

        /// <summary>
        /// Proxy Settings
        /// </summary>
        public bool SupportsProxySettings { get; set; }

        /// <summary>
        /// Auto Certification Settings
        /// </summary>
        public bool ServerCertificationSupport { get; set; }

        /// <summary>
        /// AI Diagnostic Service
        /// </summary>
        public bool AIDiagnosticServiceSupport { get; set; }
        /// <summary>
        /// Defaults to false when the model list has no matching attribute, like every other flag
        /// here.
        /// </summary>
        public bool DORDALIXCommunicationProtocolServiceSupport { get; set; }
    }
}
