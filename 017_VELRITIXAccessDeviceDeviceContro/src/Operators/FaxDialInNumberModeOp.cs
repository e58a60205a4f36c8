/*
 * Handles the integer setting kmFaxIncomDialinEnable (property 6177) and reads the
 * kmFaxDeviceSettingInfo string before each get or set, which may disable this operator.
 * GetProperty and SetProperty both run ckeckDeviceInfo with the caller's idparam and then pass the
 * same idparam to the base class.
 */
using System.Collections;
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxDialInNumberModeOp : TemplateIntOp
    {
        private const string deviceInfoKey = "kmFaxDeviceSettingInfo";
        private const int deviceInfoEyeIndex = 11;
        public FaxDialInNumberModeOp() : base(6177, "kmFaxIncomDialinEnable", 4, typeof(On3Off4Enum)) { }
        /// <summary>
        /// The reply is read from ctx only when sendMessage returns null. If the reply's string has
        /// '\x0001' at index 11, AllowGet and AllowSet are both turned off. A string of 11
        /// characters or fewer leaves both flags as they are.
        /// </summary>
        private void ckeckDeviceInfo(object idparam)
        {
            ContextData ctx = null;
            object resultObject = sendMessage(ref ctx, deviceInfoKey, null, (Hashtable)idparam, target, null);
            if (null == resultObject)
            {
                string info = ctx.getStringAt(0);
                if (info.Length > deviceInfoEyeIndex && info[deviceInfoEyeIndex] == '\x0001')
                {
                    AllowGet = false;
                    AllowSet = false;
                }
            }
        }

        public override RequestResult GetProperty(object idparam)
        {
            ckeckDeviceInfo(idparam);
            return base.GetProperty(idparam);
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            ckeckDeviceInfo(idparam);
            return base.SetProperty(idparam, value);
        }
    }
}
