/*
 * Holds one secure-channel flag, fixed from the constructor argument; the private setter keeps it
 * from changing later.
 */
namespace DeviceAuthentication;

internal class SecureChannelSetting
{
    private bool useSecureChannel;

    public SecureChannelSetting(bool isV650Version) => this.UseSecureChannel = isV650Version;

    public bool UseSecureChannel
    {
        get => this.useSecureChannel;
        private set => this.useSecureChannel = value;
    }
}
