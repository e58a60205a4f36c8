namespace VELRITIX.AccessDevice.DeviceController
{
    public partial class DeviceProperty
    {
        /// <summary>
        /// Model name of the device (DeviceValue.ModelName).
        /// </summary>
        public const int Model = 5003;

        /// <summary>
        /// Monochrome page count of the device (DeviceValue.MonochromePageCount).
        /// </summary>
        public const int MonochromePageCount = 5037;
    }
}
