namespace DeviceAdapters
{
    /// <summary>
    /// Marks a class that supplies the device settings resources (model groups, constraints,
    /// property map); they are read through its static members.
    /// </summary>
    public interface IResourceSource
    {
    }
}
