namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Internet Browser Controller
    /// </summary>
    public class InternetBrowserOp : TemplateIntOp
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public InternetBrowserOp()
            : base(5120, "kmPanellwebBrowserSetting", 1, typeof(On1Off0Enum))
        {
        }
    }
}
