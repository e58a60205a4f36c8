/*
 * Carries map usage counts, and the base constructor tags every instance with
 * DataModelType.MapInformation.
 */
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class MapViewInformation : CollectorInfo
    {
        public MapViewInformation() : base(DataModelType.MapInformation)
        {
        }
       
        public int NumberOfUserWhoUseMap { get; set; }

        public int NumberOfMaps { get; set; }

        public int NumberOfDevicesInTheMaps { get; set; }
    }
}
