/*
 * Plain data holder for one device: its id, model and base model names, two fax and two colour
 * firmware strings, and three boolean feature flags, all freely settable.
 */
namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public class DeviceSettingsPropertiesInformation
    {
        #region Publics

        public string DeviceId { get; set; }
        public string ModelName { get; set; }
        public string BaseModelName { get; set; }
        public string FaxFirmware1 { get; set; }
        public string FaxFirmware2 { get; set; }
        public string ColorFirmware1 { get; set; }
        public string ColorFirmware2 { get; set; }
        public bool IsScanExtensionActivated { get; set; }
        public bool IsPdfSearchable { get; set; }
        public bool IsWifiConnected { get; set; }


        #endregion
    }
}
