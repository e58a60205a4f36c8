using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.ReservedTasks
{
    /// <summary>
    /// The operation of a reserved task.
    /// </summary>
    [DataContract(Name = "reservedTaskOperation")]
    public class ReservedTaskOperation
    {
        [DataMember(Name = "fwUpgradeTa")]
        public FwUpgradeTa FwUpgradeTa { get; set; }
    }
}
