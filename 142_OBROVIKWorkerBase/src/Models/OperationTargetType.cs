namespace OBROVIK.Worker.Base.Models
{
    /// <summary>
    /// What the target of an operation names.
    /// </summary>
    public enum OperationTargetType
    {
        /// <summary>Target is a device id.</summary>
        Device = 0,

        /// <summary>Target is a device address (IP or host name).</summary>
        DeviceIp = 1,

        /// <summary>The operation has no device target.</summary>
        None = 2
    }
}
