/*
 * Reads and writes the fax remote change number as a two-character string. Both reads and writes
 * first check one character of the device's fax setting info, and two of its values turn off
 * reading and writing. Values going out are zero-padded to two digits, and anything longer is
 * dropped before the write.
 */
using System.Collections;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    internal class FaxRemoteChangeNoOp : TemplateStringOp
    {
        private const string deviceInfoKey = "kmFaxDeviceSettingInfo";
        private const int deviceInfoEyeIndex = 7;

        public FaxRemoteChangeNoOp() : base(6164, "kmFaxRemoteChangeNo", 4) { }

        private void ckeckDeviceInfo(object idparam)
        {
            ContextData data = null;
            RequestResult rr = sendMessage(ref data, deviceInfoKey, null, (Hashtable)idparam, target, null);
            if (rr == null)
            {
                string infos = data.getStringAt(0);
                if (infos.Length > deviceInfoEyeIndex)
                {
                    // The character is used by its numeric code.
                    int key = infos[deviceInfoEyeIndex];
                    if (key == 3)
                    {
                        // Codes 3 and 4 both block reads and writes; nothing in this class turns
                        // them back on.
                        AllowGet = false;
                        AllowSet = false;
                    }
                    else if (key == 4)
                    {
                        AllowGet = false;
                        AllowSet = false;
                    }
                }
            }
        }

        protected override object translateSetValue(object value)
        {
            if (value is int)
            {
                // An int goes through the same length rules as a string: 7 becomes "7" and then
                // "07".
                value = value.ToString();
            }
            if (value is string)
            {
                string svalue = (string) value;
                switch (svalue.Length)
                {
                    case 0:
                    case 1:
                        // Lengths 0 and 1 are padded with leading zeros to two characters: ""
                        // gives "00", "5" gives "05".
                        while (svalue.Length < 2)
                        {
                            svalue = "0" + svalue;
                        }
                        value = svalue;
                        break;
                    case 2:
                        value = svalue;
                        break;
                    default:
                        // Three or more characters, like "123", become null.
                        value = null;
                        break;
                }
            }
            else
            {
                // Types other than int and string also become null.
                value = null;
            }
            return value;
        }

        public override RequestResult GetProperty(object idparam)
        {
            ckeckDeviceInfo(idparam);
            
            RequestResult rr = base.GetProperty(idparam);

            int value;
            // Only a value that parses as an integer is rewritten; "007" parses to 7 and comes
            // back as "07". Other strings are returned unchanged.
            if (rr != null && !rr.isError() && rr.StringValue != null && int.TryParse(rr.StringValue, out value))
            {
                string svalue = value.ToString();
                while (svalue.Length < 2)
                {
                    svalue = "0" + svalue;
                }
                rr.setValue(svalue);
            }
            return rr;
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            ckeckDeviceInfo(idparam);
            return base.SetProperty(idparam, value);
        }
    }
}
