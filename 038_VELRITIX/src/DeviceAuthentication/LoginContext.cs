/*
 * Immutable pair of a SOAP login response and a secure-channel flag; the constructor's authorized
 * argument becomes UseSecureChannel, and WsdlDeviceRegistrationController reads the token and flag
 * from it.
 */
namespace DeviceAuthentication;

using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

internal class LoginContext
{
    private readonly login_systemResponse loginResponse;
    private readonly bool useSecureChannel;

    public LoginContext(login_systemResponse login_SystemResponse, bool authorized)
    {
        this.loginResponse = login_SystemResponse;
        this.useSecureChannel = authorized;
    }

    public login_systemResponse LoginResponse => this.loginResponse;

    public bool UseSecureChannel => this.useSecureChannel;
}
