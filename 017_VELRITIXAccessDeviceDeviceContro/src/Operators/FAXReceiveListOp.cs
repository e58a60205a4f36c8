/*
 * Builds the list of fax reception modes the device offers. It starts from five fixed labels and
 * removes entries according to one byte of the device's fax setting info. If that info cannot be
 * read, or is too short, the full list is returned.
 */
using System.Collections;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    internal class FaxReceiveListOp : TemplateIntOp
    {
        private const string deviceInfoKey = "kmFaxDeviceSettingInfo";
        /// <summary>
        /// Position in the setting info bytes that selects which modes are removed.
        /// </summary>
        private const int deviceInfoEyeListIndex = 7;

        public FaxReceiveListOp() : base(6222, "kmFaxDeviceSettingInfo", 4) { }
        
        public override RequestResult GetProperty(object idparam)
        {
            RequestResult result = new RequestResult();

            ArrayList values = new ArrayList();
            // Same labels in the same order as values 1 to 5 in FaxReceiveOp.
            values.Add("Auto(Normal)");
            values.Add("Auto(FAX/Tel)");
            values.Add("Auto(TAD)");
            values.Add("Auto(DRD)");
            values.Add ("Manual");

            result.setValue(values);

            ContextData data = null;
            // A null reply means the read succeeded and data was filled.
            RequestResult rr = sendMessage(ref data, deviceInfoKey, null, (Hashtable)idparam, target, null);
            if (rr == null)
            {
                sbyte[] infos = data.getBytesAt(0);
                if (infos.Length > deviceInfoEyeListIndex)
                {
                    sbyte key = infos[deviceInfoEyeListIndex];
                    if (key == 1)
                    {
                        // Removes "Auto(DRD)".
                        result.VectorValue.RemoveAt(3);
                    }
                    else if (key == 3)
                    {
                        if (logicType == 1)
                        {
                            // Three removals at position 1 drop FAX/Tel, TAD and DRD, leaving
                            // "Auto(Normal)" and "Manual".
                            result.VectorValue.RemoveAt(1);
                            result.VectorValue.RemoveAt(1);
                            result.VectorValue.RemoveAt(1);
                        }
                        else if (logicType == 2) {
                            // With logicType 2, this device state yields no list at all.
                            return null;
                        }
                    }
                    else if (key == 4)
                    {
                        // Trace: removing at 1 drops FAX/Tel, removing at 1 again drops TAD, and
                        // removing at 2 drops Manual. This leaves Normal and DRD.
                        result.VectorValue.RemoveAt(1);
                        result.VectorValue.RemoveAt(1);
                        result.VectorValue.RemoveAt(2);
                    }
                    else if (key == 5)
                    {
                        // Both removals hit position 2, dropping TAD and then DRD.
                        result.VectorValue.RemoveAt(2);
                        result.VectorValue.RemoveAt(2);
                    }
                    else if (key == 6)
                    {
                        result.VectorValue.RemoveAt(2);
                    }
                }
            }
            return result;
        }
    }
}
