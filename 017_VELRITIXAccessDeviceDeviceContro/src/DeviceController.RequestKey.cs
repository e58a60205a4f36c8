namespace VELRITIX.AccessDevice.DeviceController
{
    public partial class DeviceController
    {
        /// <summary>
        /// Property ids that callers name by key rather than by number.
        /// </summary>
        public enum RequestKey
        {
            // No caller fixes the ids below (range 0x7FB1-0x7FBF).
            KMWS_S_MIME = 0x7FB1, // placeholder id
        }
    }
}
