using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// The connection parameters a set-properties request writes for a device; the same fields as
    /// <see cref="DeviceConnectionParams"/>.
    /// </summary>
    [DataContract(Name = "updateDeviceConnectionParams")]
    public class UpdateDeviceConnectionParams : DeviceConnectionParams
    {
    }
}
