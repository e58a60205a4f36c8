/*
 * Reports the outcome of a proxy connection check as a ResultCode plus a Reasons value, both from
 * the GWSetup enums.
 */
using System.Runtime.Serialization;
using NetGW.Utility.DomainModel.GWSetup.Enum;

namespace NetGW.Utility.DomainModel.GWSetup
{
    /// <summary>
    /// Result of checking a proxy connection.
    /// </summary>
    [DataContract(Name = "proxyConnectionSetup")]
    public class ProxyConnectionSetup
    {
        [DataMember(Name = "resultCode")]
        public ResultCode ResultCode { get; set; }

        [DataMember(Name = "reasons")]
        public Reasons Reasons { get; set; }
    }
}
