using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values
{
    /// <summary>
    /// Value of a grid setting (its rows) together with the grid id it is stored under.
    /// </summary>
    [DataContract(Name = "gridSettingValueInfo")]
    public class GridSettingValueInfo
    {
        [DataMember(Name = "gridId")]
        public int GridId { get; set; }

        [DataMember(Name = "gridValues")]
        public object GridValues { get; set; }

        public GridSettingValueInfo()
        {
        }

        public GridSettingValueInfo(int gridId, object gridValues)
        {
            GridId = gridId;
            GridValues = gridValues;
        }
    }
}
