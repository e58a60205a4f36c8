using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Net;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// The class is used to set the four-digit PIN code to unlock the device.
    /// </summary>
    public class UnlockCodeOp : TemplateStringOp
    {
        /// <summary>
        /// The Constructor
        /// </summary>
        public UnlockCodeOp() : base(5119, "kmOperationUnusablePinCode", (int) IntegerValues.On)
        {
        } // end of constructor

        #region Value translations

        /// <summary>
        /// Make sure that the value is a 4 digits string.
        /// </summary>
        /// <param name="value">The unlock PIN code.</param>
        /// <returns>An 4 digits string we filled using priefix "0".</returns>
        protected override object translateSetValue(object value)
        {
            // Base translation runs first, so padding applies to its output. Values that are not
            // strings pass through unchanged.
            value = base.translateSetValue(value);
            if (value is string) // Make it 4-digits
            {
                string s = (string) value;
                // Left-pads with zeros to four characters, e.g. "7" becomes "0007". Longer strings
                // are left as they are, so "12345" stays "12345".
                for ( ; s.Length < 4; s = "0" + s)
                {
                }

                value = s;
            } // end of if 
            return value;
        } // end of TranslateSetValue
        #endregion Value translations

        /// <summary>
        /// Get the 4 digits string from device.
        /// </summary>
        /// <param name="idparam">Adaptor ID.</param>
        /// <returns> A 4 digital string pin code.</returns>
        public override RequestResult GetProperty(object idparam)
        {
            // The PIN is read only when fax firmware property 5020 returns a non-empty string;
            // otherwise OP_NOT_SUPPORTED is returned. Adaptor and target must be set before that
            // query.
            FaxFirmwareOp faxFirmwareOp = new FaxFirmwareOp();
            faxFirmwareOp.init(modelName, 5020);
            faxFirmwareOp.SetAdaptor(adaptor);
            faxFirmwareOp.SetTarget(target);
            RequestResult faxRequestResult = faxFirmwareOp.GetProperty(idparam);
            if (faxRequestResult != null && !faxRequestResult.isError() && !string.IsNullOrEmpty(faxRequestResult.StringValue))
            {
                return base.GetProperty(idparam);
            }
            return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
        }

        /// <summary>
        /// Set a 4 digits string to the device.
        /// </summary>
        /// <param name="idparam">Adaptor ID.</param>
        /// <param name="value">A string reference to store the getting value.</param>
        /// <returns> A exception description</returns>
        public override RequestResult SetProperty(object idparam, object value)
        {
            // The same fax firmware check is repeated for writes, so each set costs an extra
            // device query.
            FaxFirmwareOp faxFirmwareOp = new FaxFirmwareOp();
            faxFirmwareOp.init(modelName, 5020);
            faxFirmwareOp.SetAdaptor(adaptor);
            faxFirmwareOp.SetTarget(target);
            RequestResult faxRequestResult = faxFirmwareOp.GetProperty(idparam);
            if (faxRequestResult != null && !faxRequestResult.isError() && !string.IsNullOrEmpty(faxRequestResult.StringValue))
            {
                return base.SetProperty(idparam, value);
            }
            return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
        }
    }
}
