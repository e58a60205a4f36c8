using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    /// <summary>
    /// The stored e-mail settings ("emailSettings") the audit log mails are sent with.
    /// </summary>
    [DataContract(Name = "emailSettings")]
    public class EmailSettings
    {
        [DataMember(Name = "cachedEmailSettings")]
        public CachedEmailSettings CachedEmailSettings { get; set; }
    }
}
