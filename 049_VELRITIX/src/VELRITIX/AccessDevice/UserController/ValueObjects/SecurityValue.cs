using System;

namespace VELRITIX.AccessDevice.UserController.ValueObjects
{
    /// <summary>
    /// Holds the security server settings used for authentication.
    /// </summary>
    public class SecurityValue
    {

        //Enummerasi for Security server Type

        public enum ServerTypes
        {
            Off = 1,
            Net_NTLM,
            Net_Kerberos,
            Local
        };

        private string _domainName; //Member Variable to hold the Domain name

        private ServerTypes _serverType;//Member Variable to hold the server type e.g NTLM or Kerberos
        private string _serverName;//Member Variable to hold the server name e.g Host name for Kerberos Authentication
        /// <summary>
        /// Controls whether jobs are permitted when the server is not connected.
        /// </summary>
        private bool _permitUnknownJob;// Member Variable to hold the When Server is not connected

        /// <summary>
        /// Returns boolean with whether the user has permission to print unknown jobs or not
        /// </summary>
        public bool PermitUnknownJob
        {
            get { return _permitUnknownJob; }
            set { _permitUnknownJob = value; }
        }

        /// <summary>
        /// Accesser and Modifier for the Server Name
        /// </summary>
        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        /// <summary>
        /// Accesser and Modifier for the Server Type
        /// </summary>
        public ServerTypes ServerType
        {
            get { return _serverType; }
            set { _serverType = value; }
        }

        /// <summary>
        /// Accesser and Modifier for the Domain Name 
        /// </summary>
        public string DomainName
        {
            get { return _domainName; }
            set { _domainName = value; }
        }

    }           
  }
