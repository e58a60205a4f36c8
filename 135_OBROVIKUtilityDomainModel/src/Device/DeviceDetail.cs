using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device
{
    /// <summary>
    /// A device as the device service's operations route returns it. No caller reads a member of
    /// it yet, so it holds none.
    /// </summary>
    [DataContract(Name = "deviceDetail")]
    public class DeviceDetail
    {
    }
}
