using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    /// <summary>
    /// Settings of the login control of the application (stored as one configuration value).
    /// </summary>
    [DataContract(Name = "loginControlSettings")]
    public class LoginControlSettings
    {
        /// <summary>
        /// Settings used while none are stored.
        /// </summary>
        public static LoginControlSettings GetDefaulSettings()
        {
            return new LoginControlSettings();
        }
    }
}
