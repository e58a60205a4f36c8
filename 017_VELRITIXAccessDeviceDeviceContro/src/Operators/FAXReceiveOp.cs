/*
 * Exposes the fax reception mode as an integer with five labeled values. Before each write it
 * reads the device's fax setting info. One character of that info decides which values are
 * disabled or whether writing is refused. Reads go straight to the base operator without this
 * check.
 */
using System.Collections;
using System.Collections.Generic;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxReceiveOp : TemplateIntOp
    {
        private const string deviceInfoKey = "kmFaxDeviceSettingInfo";
        private const int deviceInfoEyeIndex = 7;
        
        public FaxReceiveOp() : base(6160, "kmFaxIncomeMode", 4)
        {
            // Device value to label. FaxReceiveListOp trims its list of the same labels in
            // parallel with the disableValue calls below.
            Dictionary<int, string> outTable = new Dictionary<int, string>();
            outTable[1] = "Auto(Normal)";
            outTable[2] = "Auto(FAX/Tel)";
            outTable[3] = "Auto(TAD)";
            outTable[4] = "Auto(DRD)";
            outTable[5] = "Manual";
            setValuesTable(outTable);
        }
        
        private void ckeckDeviceInfo(object idparam)
        {
            ContextData data = null;
            RequestResult rr = sendMessage(ref data, deviceInfoKey, null, (Hashtable)idparam, target, null);
            if (rr == null)
            {
                // Unlike FaxReceiveListOp, this operator reads the setting info as a string and
                // takes one character from it.
                string infos = data.getStringAt(0);
                if (infos.Length > deviceInfoEyeIndex)
                {
                    char key = infos[deviceInfoEyeIndex];
                    if (key == 1)
                    {
                        // Disables value 4, "Auto(DRD)".
                        disableValue(4);
                    }
                    else if (key == 3)
                    {
                        if (logicType == 1)
                        {
                            // Leaves only 1 "Auto(Normal)" and 5 "Manual" allowed.
                            disableValue(2);
                            disableValue(3);
                            disableValue(4);
                        }
                        else if (logicType == 2) {
                            // With logicType 2, this state makes the property unwritable instead
                            // of narrowing its values.
                            AllowSet = false;
                        }
                    }
                    else if (key == 4)
                    {
                        // Disables FAX/Tel, TAD and Manual, leaving Normal and DRD.
                        disableValue(2);
                        disableValue(3);
                        disableValue(5);
                    }
                    else if (key == 5)
                    {
                        disableValue(3);
                        disableValue(4);
                    }
                    else if (key == 6)
                    {
                        disableValue(3);
                    }
                }
            }
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            // The restrictions must be in place before the base write, so that they apply to this
            // value.
            ckeckDeviceInfo(idparam);
            return base.SetProperty(idparam, value);
        }
    }
}
