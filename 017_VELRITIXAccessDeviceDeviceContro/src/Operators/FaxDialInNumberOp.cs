/*
 * Handles the string setting kmFaxIncomDialinTel (property 6176). Before each get and set it runs
 * the same device-info check as FaxDialInNumberModeOp, and it pads and validates values on write.
 */
using System;
using System.Collections;
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxDialInNumberOp : TemplateStringOp
    {
        private const string deviceInfoKey = "kmFaxDeviceSettingInfo";
        private const int deviceInfoEyeIndex = 11;
        public FaxDialInNumberOp() : base(6176, "kmFaxIncomDialinTel", 4)
        {
            this.setCertLen(4);
        }
        /// <summary>
        /// Queries kmFaxDeviceSettingInfo. A null return from sendMessage means the reply is in
        /// ctx, and a '\x0001' at index 11 of that string sets AllowGet and AllowSet to false.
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

        /// <summary>
        /// Adds leading zeros until the value is four characters long, then returns null if any
        /// character is not a digit. For example, 12 becomes "0012", and "1a" becomes "001a" and
        /// then null. "12345" is kept as it is, because only shorter strings are padded. A null
        /// value gives null.
        /// </summary>
        protected override object translateSetValue(object value)
        {
            string str = null;
            if (value != null)
            {
                str = value.ToString();
            }
            if (value != null)
            {
                while (str.Length < 4)
                {
                    str = "0" + str;
                }
                for (int i = 0; (str != null) && (i < str.Length); i++)
                {
                    if (!Char.IsDigit(str[i]))
                    {
                        str = null;
                        break;
                    }
                }
            }
            return str;
        }
    }
}
