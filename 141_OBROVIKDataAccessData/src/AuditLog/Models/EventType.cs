namespace OBROVIK.DataAccess.Data.AuditLog.Models
{
    /// <summary>
    /// Event of an audit log entry; stored by number. The name is the translation key of the
    /// event.
    /// </summary>
    public enum EventType
    {
        LOGIN_REQUEST,
        LOGIN_ATTEMPT,

        // The events the audit log writer (144) stores by name.
        AuditLogsArchived,
        AuditLogsCleanedUp,
        CertificateSCEPSettingsChanged,
        ChangeHttpProxy,
        CreateUser,
        DeleteUser,
        DevicesDeleted,
        DevicesIncluded,
        EditUser,
        FeatureAdded,
        GatewayReset,
        IPDiscoveryAddDiscoveryTask,
        IPDiscoveryDeleteDiscoverySettings,
        IPDiscoveryDeviceFound,
        IPDiscoveryModifyDiscoverySettings,
        LocalCertificateCreation,
        LogDownload,
        NetworkPortConfiguration,
        NetworkSettingsChanged,
        PollingSettingsChange,
        RemoteRegistrationServerSentDeviceInAgentReport,
        SCEPUpdateCertificate,
        ScepUnEnrollTestCert,
        UnlockUserAccount
    }
}
