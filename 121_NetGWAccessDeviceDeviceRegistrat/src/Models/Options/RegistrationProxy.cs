/*
 * Proxy settings for registration. ToString joins only host and port with a colon, leaving out the
 * user name and password.
 */
namespace NetGW.AccessDevice.DeviceRegistration.Models.Options
{
    public class RegistrationProxy
    {
        public string Host { get; set; }

        public int Port { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string NotUseProxy { get; set; }

        public override string ToString()
        {
            return
                $"{this.Host}:{this.Port}";
        }
    }
}
