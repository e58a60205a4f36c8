/*
 * Lists the kinds of change the audit log can record, such as user account edits, certificate
 * operations, discovery settings and log housekeeping.
 */
namespace OBROVIK.Utility.AuditLogCore.Model
{
    /// <summary>
    /// The kinds of events written to the audit log.
    /// </summary>
    public enum AuditEventType
    {
        /// <summary>
        /// No values are assigned, so each member's number is its position counted from zero.
        /// Inserting a member in the middle renumbers every member after it.
        /// </summary>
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
