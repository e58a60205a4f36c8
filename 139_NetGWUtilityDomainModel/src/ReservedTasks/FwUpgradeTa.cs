using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.ReservedTasks
{
    /// <summary>
    /// The firmware upgrade part of a reserved task operation.
    /// </summary>
    [DataContract(Name = "fwUpgradeTa")]
    public class FwUpgradeTa
    {
        /// <summary>
        /// Where the document printed before the upgrade is downloaded from; empty when none.
        /// </summary>
        [DataMember(Name = "preprintDownloadUrl")]
        public string PreprintDownloadUrl { get; set; }
    }
}
