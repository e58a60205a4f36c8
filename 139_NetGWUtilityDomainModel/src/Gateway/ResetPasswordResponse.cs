using System.Runtime.Serialization;
using NetGW.Utility.DomainModel.GWSetup.Enum;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// Result of changing the gateway credentials.
    /// </summary>
    [DataContract(Name = "resetPasswordResponse")]
    public class ResetPasswordResponse
    {
        [DataMember(Name = "reason")]
        public Reasons Reason { get; set; }
    }
}
