using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    /// <summary>
    /// What the UI gets for a grid setting: the UI information of its columns and the number of
    /// rows, as DeviceModelGridInfo holds them for a device model.
    /// </summary>
    [DataContract(Name = "uiGridInfo")]
    public class UIGridInfo : IUISettingEntity
    {
        [DataMember(Name = "properties")]
        public SupportedSettingsModel Properties { get; set; }

        [DataMember(Name = "rowCount")]
        public int? RowCount { get; set; }
    }
}
