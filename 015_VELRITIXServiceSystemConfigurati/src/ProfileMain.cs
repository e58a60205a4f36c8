using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace VELRITIX.Service.SystemConfiguration
{
    /// <summary>
    /// The LDAP part of conf/ProfileMain.json (other keys of the file are not read); the property
    /// names are the JSON keys.
    /// </summary>
    public class ProfileMain
    {
        public List<AdLdapSettings> adLdap { get; set; }

        public AdGroupsSettings adGroups { get; set; }

        public bool disableWindowsAuthentication { get; set; }
    }
}
