/*
 * Report kinds, numbered implicitly from STATUS_PAGE 0 to SYSTEM_SETTING_LIST 15; inserting a
 * member renumbers all that follow.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    public enum ReportType
    {
        STATUS_PAGE,
        SERVICE_STATUS_PAGE,
        NETWORK_STATUS_PAGE,
        MAINTENANCE_REPORT,
        APPLICATION_STATUS,
        EVENT_LOG,
        JOB_LOG,
        FAX_REPORT,
        DEBUG_LOG,
        DEBUG_LOG_ON_DEMAND,
        AGENT_LOG,
        AGENT_AUDIT_LOG,
        IMAGE,
        EVENT_LOG_MBA,
        SNAPSHOT_MBA,
        SYSTEM_SETTING_LIST
    }
}
