/*
 * Plain user name and password pair with no validation.
 */
namespace VELRITIX.AccessDevice.DeviceRegistration.Models.Options;

public class RegistrationCredentials
{
    public string UserName { get; set; }
    public string Password { get; set; }
}
