/*
 * Holds three map-related counts for data-contract serialization; the key names come from the
 * DataMember names, so renaming a property leaves the serialized keys unchanged.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.MapView
{
    /// <summary>
    /// The contract name differs from the class name.
    /// </summary>
    [DataContract(Name = "mapViewInformation")]
    public class MapViewMaintenanceInformation
    {
        [DataMember(Name = "numberOfUserWhoUseMap")]
        public int NumberOfUserWhoUseMap { get; set; }

        [DataMember(Name = "numberOfMaps")]
        public int NumberOfMaps { get; set; }

        [DataMember(Name = "numberOfDevicesInTheMaps")]
        public int NumberOfDevicesInTheMaps { get; set; }
    }
}
