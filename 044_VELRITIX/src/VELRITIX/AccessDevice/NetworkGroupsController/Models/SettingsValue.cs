namespace VELRITIX.AccessDevice.NetworkGroupsController.Models
{
    using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;
    /// <summary>
    /// Represents class SettingsValue.
    /// </summary>
    public sealed class SettingsValue
    {

        /// <summary>
        /// Holds directory server settings used when network users are authenticated; every field
        /// keeps its default until a caller sets it.
        /// </summary>
        private bool _obtainNetworkUserProperty;
        private string _ldapServerName;
        private int _lDAPPortNumber;
        private int _searchTimeout;
        private LdapEncryption _ldapEncryption;
        private string _name1;
        private string _name2;
        private string _emailAddress;

        /// <summary>
        /// Gets or sets the obtain network user property.
        /// </summary>
        /// <value>The obtain network user property.</value>
        public bool ObtainNetworkUserProperty
        {
            get { return _obtainNetworkUserProperty; }
            set { _obtainNetworkUserProperty = value; }
        }

        /// <summary>
        /// Gets or sets the name of the LDAP server.
        /// </summary>
        /// <value>The name of the LDAP server.</value>
        public string LDAPServerName
        {
            get { return _ldapServerName; }
            set { _ldapServerName = value; }
        }

        /// <summary>
        /// Gets or sets the LDAP port number.
        /// </summary>
        /// <value>The LDAP port number.</value>
        public int LDAPPortNumber
        {
            // No range check is made here, so zero or a negative port is stored as given.
            get { return _lDAPPortNumber; }
            set { _lDAPPortNumber = value; }
        }

        /// <summary>
        /// Gets or sets the search timeout.
        /// </summary>
        /// <value>The search timeout.</value>
        public int SearchTimeout
        {
            // Stored as given with no unit conversion or range check; zero is kept as is.
            get { return _searchTimeout; }
            set { _searchTimeout = value; }
        }

        /// <summary>
        /// Gets or sets the LDAP ecryption.
        /// </summary>
        /// <value>The LDAP ecryption.</value>
        public LdapEncryption LDAPEcryption
        {
            // The property name is spelled LDAPEcryption while the field and type use Encryption;
            // callers must use the property name as it stands.
            get { return _ldapEncryption; }
            set { _ldapEncryption = value; }
        }

        /// <summary>
        /// Gets or sets the setting1.
        /// </summary>
        /// <value>The setting1.</value>
        public string Name1
        {
            get { return _name1; }
            set { _name1 = value; }
        }

        /// <summary>
        /// Gets or sets the setting2.
        /// </summary>
        /// <value>The setting2.</value>
        public string Name2
        {
            get { return _name2; }
            set { _name2 = value; }
        }

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        /// <value>The email address.</value>
        public string EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; }
        }

        /// <summary>
        /// Makes a shallow copy.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
