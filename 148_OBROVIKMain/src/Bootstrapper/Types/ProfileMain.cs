using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Main.Bootstrapper.Types
{
    /// <summary>
    /// The directory (LDAP) part of the profile file conf/ProfileMain.json: the servers, the
    /// groups of the roles and whether Windows authentication is off. Its lower-case names are
    /// those of the file.
    /// </summary>
    public class ProfileMain
    {
        public List<AdLdapSettings> adLdap { get; set; }

        public AdGroupsSettings adGroups { get; set; }

        public bool disableWindowsAuthentication { get; set; }
    }
}
