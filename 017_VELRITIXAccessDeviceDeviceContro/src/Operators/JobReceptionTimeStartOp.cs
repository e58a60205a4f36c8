using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;
using System;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// This class define a oid used to set a start the Job Reception reservation timer.
    /// </summary>
    public class JobReceptionTimeStartOp : TemplateStringOp
    {
        /// <summary>
        /// constructor.
        /// </summary>
        public JobReceptionTimeStartOp()
            : base((int)PropertyID.PROP_JOBRECEPTIONTIMESTART, "kmOperationUnusableStartTimer", 1)
        {
        }

        /// <summary>
        /// Operation of value passed to the rear from GET value.
        /// </summary>
        /// <param name="value">The value of the before conversion</param>
        /// <returns>The value after conversion</returns>
        protected override object translateSetValue(object value)
        {
            // The value must be exactly "HH:mm": five characters, a colon at position 2 and digits
            // elsewhere. For example "07:30" passes, while "7:30" or "07-30" fails.
            bool validate = true;
            string strValue = value.ToString();
            //Check Length
            //Format is HH:mm
            validate = validate && (strValue.Length == 5);
            //Check Data Format
            for (int i = 0; validate && i < strValue.Length; i++)
            {
                if (i == 2)
                {
                    validate = validate && (strValue[i] == ':');
                }
                else
                {
                    validate = validate && Char.IsDigit(strValue[i]);
                }
            }
            //Check Value Range
            if (validate)
            {
                // This parse cannot throw, because the loop above has already confirmed that both
                // slices are two digits.
                int hour = Int32.Parse(strValue.Substring(0, 2));
                int min = Int32.Parse(strValue.Substring(3, 2));

                // Hours run from 00 to 23 and minutes from 00 to 59. "24:00" is rejected.
                validate = validate && ((hour < 24) && (min < 60));
            }

            // In case of operation failure
            if (!validate)
            {
                // A null return marks the value as invalid for the base set logic.
                return null;
            }
            return strValue;
        }

        /// <summary>
        /// Acquire value.
        /// </summary>
        /// <param name="idparam">ID parameter</param>
        /// <returns>The value acquired</returns>
        public override RequestResult GetProperty(object idparam)
        {
            // The option only exists when the device reports a fax system version. An empty
            // version string or an error means no fax, so the property is reported as not
            // supported.
            FaxFirmwareOp firmwareOp = new FaxFirmwareOp();
            firmwareOp.init(modelName, (int)PropertyID.PROP_FAXSYSTEMVERSION);
            firmwareOp.SetAdaptor(adaptor);
            firmwareOp.SetTarget(target);
            RequestResult result = firmwareOp.GetProperty(idparam);
            if (result != null && !result.isError() && !string.IsNullOrEmpty(result.StringValue))
            {
                return base.GetProperty(idparam);
            }
            return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
        }

        /// <summary>
        /// Setting of value.
        /// </summary>
        /// <param name="idparam">ID parameter</param>
        /// <param name="value">The value of the setting</param>
        /// <returns>The information set</returns>
        public override RequestResult SetProperty(object idparam, object value)
        {
            // The same fax-presence check as in GetProperty is repeated here so that a set is
            // never sent to a device without fax.
            FaxFirmwareOp firmwareOp = new FaxFirmwareOp();
            firmwareOp.init(modelName, (int)PropertyID.PROP_FAXSYSTEMVERSION);
            firmwareOp.SetAdaptor(adaptor);
            firmwareOp.SetTarget(target);
            RequestResult result = firmwareOp.GetProperty(idparam);
            if (result != null && !result.isError() && !string.IsNullOrEmpty(result.StringValue))
            {
                return base.SetProperty(idparam, value);
            }
            return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
        }
    }
}
