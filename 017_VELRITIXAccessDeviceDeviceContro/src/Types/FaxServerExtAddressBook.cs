/*
 * Holds one external address book configuration, which has the same shape as ExtAddressBook: an
 * enable flag plus eleven text settings for server, port, credentials, search and modes. Equals
 * needs the enable flags to agree and each text setting to be equal or else null or empty on this
 * object. Blanks here match anything, but blanks on the argument do not. Init adds all twelve
 * public property names to the inherited savePropertiesNames list.
 */
namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public class FaxServerExtAddressBook : BaseDeviceControllerType
    {
        /// <summary>
        /// A plain bool with default false backs the nullable Enable property, so reading Enable
        /// always yields true or false.
        /// </summary>
        private bool _enable;
        private string _addressBookName;
        private string _serverName;
        private string _portNumber;
        private string _searchTimeout;
        private string _userName;
        private string _password;
        private string _maxSearchResult;
        private string _searchBase;
        private string _ldapsProtocolMode;
        private string _displayMode;
        private string _authenticationMode;

        public bool? Enable
        {
            get { return _enable; }
            // A null value is stored as false through IsTrue.
            set { _enable = IsTrue(value); }
        }
        public string AddressBookName
        {
            get { return _addressBookName; }
            set { _addressBookName = value; }
        }
        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }
        /// <summary>
        /// Text, not a number, so "12" and "012" differ in Equals.
        /// </summary>
        public string PortNumber
        {
            get { return _portNumber; }
            set { _portNumber = value; }
        }
        public string SearchTimeout
        {
            get { return _searchTimeout; }
            set { _searchTimeout = value; }
        }
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        public string MaxSearchResult
        {
            get { return _maxSearchResult; }
            set { _maxSearchResult = value; }
        }
        public string SearchBase
        {
            get { return _searchBase; }
            set { _searchBase = value; }
        }
        public string LdapsProtocolMode
        {
            get { return _ldapsProtocolMode; }
            set { _ldapsProtocolMode = value; }
        }
        public string DisplayMode
        {
            get { return _displayMode; }
            set { _displayMode = value; }
        }
        public string AuthenticationMode
        {
            get { return _authenticationMode; }
            set { _authenticationMode = value; }
        }

        /// <summary>
        /// Example: this object's UserName null against the argument's "user1" passes, while this
        /// object's "user1" against the argument's null fails. The answer can therefore change when
        /// the objects are swapped. String comparison is ordinal, so case matters.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool isEqual = false;

            if (obj is FaxServerExtAddressBook)
            {
                FaxServerExtAddressBook objProps = (FaxServerExtAddressBook)obj;

                // Both sides of the Enable test always carry a value, so it works as a bool
                // comparison.
                isEqual = objProps.Enable == this.Enable
                        && (objProps.AddressBookName == this.AddressBookName || string.IsNullOrEmpty(this.AddressBookName))
                        && (objProps.ServerName == this.ServerName || string.IsNullOrEmpty(this.ServerName))
                        && (objProps.PortNumber == this.PortNumber || string.IsNullOrEmpty(this.PortNumber))
                        && (objProps.SearchTimeout == this.SearchTimeout || string.IsNullOrEmpty(this.SearchTimeout))
                        && (objProps.UserName == this.UserName || string.IsNullOrEmpty(this.UserName))
                        && (objProps.Password == this.Password || string.IsNullOrEmpty(this.Password))
                        && (objProps.MaxSearchResult == this.MaxSearchResult || string.IsNullOrEmpty(this.MaxSearchResult))
                        && (objProps.SearchBase == this.SearchBase || string.IsNullOrEmpty(this.SearchBase))
                        && (objProps.LdapsProtocolMode == this.LdapsProtocolMode || string.IsNullOrEmpty(this.LdapsProtocolMode))
                        && (objProps.DisplayMode == this.DisplayMode || string.IsNullOrEmpty(this.DisplayMode))
                        && (objProps.AuthenticationMode == this.AuthenticationMode || string.IsNullOrEmpty(this.AuthenticationMode));
            }

            return isEqual;
        }

        /// <summary>
        /// Null becomes false.
        /// </summary>
        private bool IsTrue(bool? param)
        {
            return param.HasValue ? param.Value : false;
        }

        /// <summary>
        /// Keep these strings identical to the property names when renaming.
        /// </summary>
        protected override void Init()
        {
            savePropertiesNames.Add("Enable");
            savePropertiesNames.Add("AddressBookName");
            savePropertiesNames.Add("ServerName");
            savePropertiesNames.Add("PortNumber");
            savePropertiesNames.Add("SearchTimeout");
            savePropertiesNames.Add("UserName");
            savePropertiesNames.Add("Password");
            savePropertiesNames.Add("MaxSearchResult");
            savePropertiesNames.Add("SearchBase");
            savePropertiesNames.Add("LdapsProtocolMode");
            savePropertiesNames.Add("DisplayMode");
            savePropertiesNames.Add("AuthenticationMode");
        }
    }
}
