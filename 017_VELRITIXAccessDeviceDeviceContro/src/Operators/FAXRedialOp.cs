/*
 * Reads and writes the fax redial count, with the device's maximum taken from its fax setting
 * info. A read returns a two-item list: the maximum, then the current value. A write reduces a
 * collection to its last element, or converts a numeric string to an int. It then rejects values
 * above the maximum before passing them to the base operator.
 */
using System.Collections;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxRedialOp : TemplateIntOp
    {
        private const string deviceInfoKey = "kmFaxDeviceSettingInfo";
        /// <summary>
        /// One-based position of the maximum in the setting info bytes; code reads element
        /// deviceInfoEyeIndex - 1.
        /// </summary>
        private const int deviceInfoEyeIndex = 10;
        
        public FaxRedialOp() : base(6159, "kmFaxDeviceRedial", 4) { }

        public override RequestResult GetProperty(object idparam)
        {
            RequestResult result = new RequestResult();

            ArrayList values = new ArrayList();

            ContextData data = null;
            RequestResult rr = sendMessage(ref data, deviceInfoKey, null, (Hashtable)idparam, target, null);
            if (rr != null)
            {
                return rr;
            }
            if (rr == null)
            {
                sbyte[] infos = data.getBytesAt(0);
                // At least ten bytes are needed to read element 9.
                if (infos.Length >= deviceInfoEyeIndex)
                {
                    // Example: if byte 9 is 10 and the device reports 3, the result is [10, 3].
                    values.Add((int)infos[deviceInfoEyeIndex - 1]);
                    rr = base.GetProperty(idparam);
                    if (rr == null || rr.isError()) {
                        return rr;
                    }
                    values.Add(rr.IntegerValue);
                    
                    result.setValue (values);
                }
                else
                {
                    // Setting info too short: an empty result is returned without reading the
                    // current value.
                    return result;
                }
            }
            return result;
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            if (value != null && value is IEnumerable)
            {
                if (!(value is string))
                {
                    // The loop only advances e, so afterwards it sits on the last element, and
                    // that element becomes the value to write.
                    IEnumerator e = ((IEnumerable)value).GetEnumerator();
                    foreach (object o in (IEnumerable)value)
                    {
                        e.MoveNext();
                    }
                    value = e.Current;
                }
                else
                {
                    int d;
                    // "5" becomes the int 5; a string that does not parse is passed on unchanged.
                    value = int.TryParse(value.ToString(), out d) ? int.Parse(value.ToString()) : value;
                }
            }

            // Only a fallback: the range check below runs only when the setting info is read and
            // long enough.
            int max = 100;
            ContextData data = null;
            if (sendMessage(ref data, deviceInfoKey, null, (Hashtable)idparam, target, null) == null)
            {
                sbyte[] infos = data.getBytesAt(0);
                if (infos.Length >= deviceInfoEyeIndex)
                {
                    max = (int)infos[deviceInfoEyeIndex - 1];
                    // Example: with a maximum of 10, writing 12 fails as an invalid parameter,
                    // while writing 10 goes through.
                    if (value is int && ((int)value) > max)
                    {
                        return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                    }
                }
            }
            return base.SetProperty(idparam, value);
        }
    }
}
