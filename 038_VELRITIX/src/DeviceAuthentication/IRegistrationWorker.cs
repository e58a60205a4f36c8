namespace DeviceAuthentication;

/// <summary>
/// Starts or stops a device's registration through its web interface.
/// </summary>
internal interface IRegistrationWorker
{
    void Start();

    void Stop();
}
