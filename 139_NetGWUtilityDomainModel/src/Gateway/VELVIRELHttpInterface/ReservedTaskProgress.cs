using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface
{
    /// <summary>
    /// One progress report of a reserved task posted to the cloud. No caller reads or sets a
    /// member yet.
    /// </summary>
    [DataContract(Name = "reservedTaskProgress")]
    public class ReservedTaskProgress
    {
    }
}
