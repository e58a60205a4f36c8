using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.ReservedTasks
{
    /// <summary>
    /// A task reserved in the cloud for the gateway to run, as pulled and as stored.
    /// </summary>
    [DataContract(Name = "reservedTask")]
    public class ReservedTask
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "request")]
        public ReservedTaskRequest Request { get; set; }

        /// <summary>
        /// A task preprints when its firmware upgrade operation names a preprint document to
        /// download.
        /// </summary>
        public bool EnabledPreprinting()
        {
            return !string.IsNullOrEmpty(Request?.ReservedTaskOperation?.FwUpgradeTa?.PreprintDownloadUrl);
        }
    }
}
