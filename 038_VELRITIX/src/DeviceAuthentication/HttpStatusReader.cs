namespace DeviceAuthentication;

using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Strategies.Status;

/// <summary>
/// Reads the registration status from the device's web interface.
/// </summary>
internal class HttpStatusReader : StatusReaderBase
{
    private readonly HttpCheckStatusStrategy strategy;

    public HttpStatusReader(RegistrationDevice registrationDevice) : base(registrationDevice)
    {
        this.strategy = new HttpCheckStatusStrategy(registrationDevice);
    }

    public override RegistrationStatus GetStatus() => this.strategy.GetStatus();

    /// <summary>
    /// True when the last status read found the newer command-center pages, which are only shown
    /// to a signed-in session; false before the first read.
    /// </summary>
    public bool IsAuthenticated() => this.strategy.IsCcrxNew;
}
