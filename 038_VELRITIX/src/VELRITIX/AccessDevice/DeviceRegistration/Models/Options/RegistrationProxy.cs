/*
 * Proxy host, port and login; ToString gives Host, a colon and Port, e.g. port 8080 ends in
 * ":8080", leaving out user name and password.
 */
namespace VELRITIX.AccessDevice.DeviceRegistration.Models.Options;

public class RegistrationProxy
{
    public string Host { get; set; }
    public int Port { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }

    public override string ToString()
        => $"{this.Host}:{this.Port}";
}
