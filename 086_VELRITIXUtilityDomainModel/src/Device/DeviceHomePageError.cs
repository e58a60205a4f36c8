namespace VELRITIX.Utility.DomainModel.Device;

public enum DeviceHomePageError
{
	/// <summary>
	/// None is the implicit 0 and is the default for an unset value.
	/// </summary>
	None,
	DeviceOffline,
	DeviceSslOff,
	NetGwSslOff,
	// Members the callers use.
	NotAccessible,
	SslRequired,
	SslUnsupported
}
