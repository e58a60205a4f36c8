/*
 * Who may approve remote operations: All_users (0) or Administrator_only (1).
 */
namespace VELRITIX.AccessDevice.RemoteServicesSettingsController
{
    public enum RemoteOperationApproverType {
        All_users,
        Administrator_only
    }
}
