using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator to acquire a device's Banner page printing set by SNMP
    /// </summary>
    public class MessageBannerPrintOp : TemplateIntOp
    {
        /// <summary>
        /// constuctor
        /// </summary>
        public MessageBannerPrintOp()
            : base((int)PropertyID.PROP_BANNER_PRINT_SETTING, "kmMessageBannerPrint", 1, typeof(On1Off0Enum))
        { }
    }
}
