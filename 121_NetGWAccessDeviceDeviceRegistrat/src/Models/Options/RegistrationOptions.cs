/*
 * Registration settings: server URL, access code, description, optional credentials and proxy.
 * ToString returns only the server URL, so it leaves out the code and credentials.
 */
namespace NetGW.AccessDevice.DeviceRegistration.Models.Options
{
    public class RegistrationCredentials
    {
        public string UserName { get; set; }

        public string Password { get; set; }
    }

    public class RegistrationOptions
    {
        public string ServerUrl { get; set; }

        public string AccessCode { get; set; }

        public string Description { get; set; }

        public RegistrationCredentials Credentials { get; set; }

        public RegistrationProxy Proxy { get; set; }

        public override string ToString()
        {
            return this.ServerUrl;
        }
    }
}
