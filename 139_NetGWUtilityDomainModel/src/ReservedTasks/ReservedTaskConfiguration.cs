using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.ReservedTasks
{
    /// <summary>
    /// The reserved task settings of the gateway, read and applied as one object. No caller reads
    /// or sets a member yet.
    /// </summary>
    [DataContract(Name = "reservedTaskConfiguration")]
    public class ReservedTaskConfiguration
    {
    }
}
