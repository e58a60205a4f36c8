/*
 * Settings for one register or unregister call: server URL, access code, credentials and proxy.
 */
namespace VELRITIX.AccessDevice.DeviceRegistration.Models.Options;

public class RegistrationOptions
{
    public string ServerUrl { get; set; }
    public string AccessCode { get; set; }

    public RegistrationCredentials Credentials { get; set; }
    public RegistrationProxy Proxy { get; set; }

    /// <summary>
    /// Only the server URL is returned, so logging the options shows no access code or credentials.
    /// </summary>
    public override string ToString()
        => this.ServerUrl;
}
