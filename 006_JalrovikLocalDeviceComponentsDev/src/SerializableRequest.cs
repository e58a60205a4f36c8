namespace Jalrovik.LocalDeviceComponents.DeviceAccessor
{
    /// <summary>
    /// Base of the requests written to the local device pipe; each request is serialized to XML
    /// by its own type (see Serealization.serialize).
    /// </summary>
    public abstract class SerializableRequest
    {
    }
}
