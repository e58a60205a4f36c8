/*
 * Exposes kmFaxDeviceSettingInfo as a read-only string, the same key the dial-in operators query.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxDeviceInfoStringOp : TemplateStringOp
    {
        public FaxDeviceInfoStringOp() : base(0, "kmFaxDeviceSettingInfo", 4)
        {
            this.AllowSet = false;
        }
    }
}
