using System.Text.Json.Serialization;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace VELRITIX.Utility.DomainModel.SystemConfiguration;

/// <summary>
/// Plain settings class with no data contract; its lower-case property names are used as-is by the
/// serializer.
/// </summary>
public class LdapSettings
{
    /// <summary>
    /// Several directory connections may be configured; AdLdapSettings comes from the OBROVIK
    /// namespace.
    /// </summary>
    public IEnumerable<AdLdapSettings> adLdap { get; set; }
        
    public AdGroupsSettings adGroups { get; set; }
    public bool disableWindowsAuthentication { get; set; }

}
