/*
 * Position of one device, keyed by its id and given as x and y doubles; DeviceOnMap extends it.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.MapView
{
    [DataContract]
    public class DeviceCoordinates
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "x")]
        public double X { get; set; }

        [DataMember(Name = "y")]
        public double Y { get; set; }
    }
}
