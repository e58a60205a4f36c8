/*
 * Handles kmOperationUnusableEndTimer as an HH:MM string, but only when a FaxFirmwareOp query
 * returns a non-error, non-empty string. Otherwise both get and set report OP_NOT_SUPPORTED. That
 * query is an extra device request made before every read and write. translateSetValue accepts
 * only 24-hour HH:MM text and returns null for anything else.
 */
using System;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class JobReceptionTimeEndOp : TemplateStringOp
    {
        public JobReceptionTimeEndOp()
            : base(5063, "kmOperationUnusableEndTimer", 1)
        {
        }

        /// <summary>
        /// parsing HH:MM
        /// </summary>
        protected override object translateSetValue(object value)
        {
            bool valid = true;
            String val = value.ToString();
            // length
            valid = valid && val.Length == 5;
            // The text must be exactly five characters, with digits at positions 0, 1, 3 and 4 and
            // ':' at position 2. For example, "07:30" passes, while "7:30" and "07.30" fail.
            for (int index = 0; valid && index < val.Length; index++)
            {
                if (index == 2)
                    valid = valid && val[index] == ':';
                else
                    valid = valid && Char.IsDigit(val[index]);
            }
            // value
            if (valid)
            {
                int hh = int.Parse(val.Substring(0, 2));
                int mm = int.Parse(val.Substring(3, 2));
                // "23:59" is the largest accepted value; "24:00" and "12:60" both fail.
                valid = valid && hh < 24 && mm < 60;
            }
            if (!valid)
                return null;
            return val;
        }

        public override RequestResult GetProperty(object idparam)
        {
            // A fresh FaxFirmwareOp gets this operator's modelName, adaptor and target, so it
            // queries the same device.
            FaxFirmwareOp fw = new FaxFirmwareOp();
            fw.init(modelName, 5020);
            fw.SetAdaptor(adaptor);
            fw.SetTarget(target);
            RequestResult faxFirmware = fw.GetProperty(idparam);
            // Support requires a non-null, non-error result with a non-empty string value.
            if (faxFirmware != null && !faxFirmware.isError() && !string.IsNullOrEmpty(faxFirmware.StringValue))
            {
                return base.GetProperty(idparam);
            }
            else
            {
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            }
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            FaxFirmwareOp fw = new FaxFirmwareOp();
            fw.init(modelName, 5020);
            fw.SetAdaptor(adaptor);
            fw.SetTarget(target);
            RequestResult faxFirmware = fw.GetProperty(idparam);
            // The same check guards writes, so base.SetProperty runs only when the fax firmware
            // query succeeds.
            if (faxFirmware != null && !faxFirmware.isError() && !string.IsNullOrEmpty(faxFirmware.StringValue))
            {
                return base.SetProperty(idparam, value);
            }
            else
            {
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            }
        }
    }
}
