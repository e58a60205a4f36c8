using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Net;
using OBROVIK.Utility.DomainModel;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// The Operator to get and set a USB Key code.
    /// </summary>
    public class USBKeyboardTypeOp : TemplateIntAutoLoadOp
    {
        /// <summary>
        /// The Constructor
        /// </summary>
        public USBKeyboardTypeOp()
            : base(5142, "kmUSBkeyboardType", (int)IntegerValues.On, 2104400, true)
        {
        }
    } // end of class USBKeyboardTypeOp
}
