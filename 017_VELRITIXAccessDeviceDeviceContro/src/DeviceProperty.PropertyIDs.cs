namespace VELRITIX.AccessDevice.DeviceController
{
    public partial class DeviceProperty
    {
        /// <summary>
        /// Property ids the media catalog controller reads to probe ICC profile and import/export
        /// file support. No caller fixes the ids below.
        /// </summary>
        public enum PropertyIDs
        {
            GetImportExportFileSupport = 0x7B82,
            GetICCProfileInfo = 0x7B83
        }
    }
}
