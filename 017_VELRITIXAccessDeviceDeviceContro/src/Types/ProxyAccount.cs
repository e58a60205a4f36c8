using System;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// This Type class describes the details of Proxy Setting
    /// </summary>
    public class ProxyAccount : BaseDeviceControllerType
    {
        /// <summary>
        /// Gets or sets the ServiceType property
        /// </summary>
        public string ServiceType { get; set; }

        /// <summary>
        /// Gets or sets the UserName property
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the Password property
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Initializes a new instance of the ProxyAccount class
        /// </summary>
        public ProxyAccount()
        {
        }

        /// <summary>
        ///  Initializes a new instance of the ProxyAccount class
        /// </summary>
        /// <param name="serviceType">The Service Type</param>
        /// <param name="userName">The User Name</param>
        /// <param name="password">The password</param>
        public ProxyAccount(string serviceType, string userName, string password)
        {
            ServiceType = serviceType;
            UserName = userName;
            Password = password;
        }

        /// <summary>
        /// Verifies the equality of the object that is supplied with
        /// the instance of object
        /// </summary>
        /// <param name="obj">The ProxyAccount Object</param> 
        /// <returns>Returns "true" if the Proxy is equal, returns "false" </returns> 
        public override bool Equals(object obj)
        {
            // Anything that isn't a ProxyAccount, including null, is unequal.
            bool equal = false;
            
            if (obj is ProxyAccount)
            {
                ProxyAccount proxyAccount = (ProxyAccount)obj;
                // All three fields are compared with ordinal string equality, so case matters and
                // null only equals null. GetHashCode isn't overridden here, so these objects
                // behave badly as dictionary keys.
                equal = (proxyAccount.UserName == UserName && 
                            proxyAccount.Password == Password && 
                             proxyAccount.ServiceType == ServiceType);
            }

            return equal;
        }

        /// <summary>
        /// Adds the class Attribute
        /// </summary>
        protected override void Init()
        {
            // These names say which properties the base type saves, so a property left out here is
            // neither stored nor restored. The password is among them.
            savePropertiesNames.Add("UserName");
            savePropertiesNames.Add("Password");
            savePropertiesNames.Add("ServiceType");
        }

        /// <summary>
        /// Replicate this instance
        /// </summary>
        /// <returns>a copy of this instance</returns>
        public override object Clone()
        {
            // The base Clone has to produce a ProxyAccount. If it doesn't, this cast throws
            // InvalidCastException.
            return (ProxyAccount)base.Clone();
        }
    }
}
