namespace VELRITIX.AccessDevice.RemoteServicesSettingsController
{
    /// <summary>
    /// Remote settings -> RemoteOperation class
    /// </summary>
    public class RemoteOperation
    {
        /// <summary>
        /// Remote Setting -> RemoteOperation -> Operation Setting 
        /// </summary>
        public bool? RemoteOperationEnable { get; set; }
        /// <summary>
        /// Remote Settings -> RemoteOperation -> Approver
        /// </summary>
        public RemoteOperationApproverType? RemoteOperationApprover { get; set; }
    }
}
