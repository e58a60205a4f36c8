/*
 * Guards a template integer operator for the ten-key destination entry setting behind a fax
 * firmware check. Both GetProperty and SetProperty first read the fax system version through a
 * held FaxFirmwareOp, and they reach the device key only when that read gives a non-empty string.
 * Otherwise they return OP_NOT_SUPPORTED. The init, SetAdaptor and SetTarget overrides pass the
 * same model, adaptor and target to the firmware operator, so they must run before any get or set.
 */
using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator of send entry destination by numeric keys
    /// </summary>
    public class SendEntryDestinationByNumericKeysOp : TemplateIntOp
    {
        /// <summary>
        /// This is built once per operator and reused by every GetProperty and SetProperty call.
        /// Its model, adaptor and target come only from the overrides below.
        /// </summary>
        private readonly FaxFirmwareOp firmwareOp = new FaxFirmwareOp();

        #region Constructor

        /// <summary>
        /// constructor
        /// </summary>
        public SendEntryDestinationByNumericKeysOp()
            : base((int)PropertyID.PROP_TEN_KEY_ENTERED_VALUE_IN_TARGET_ENTRY, "kmAddressUnusableTenKey", 1)
        {
            var valuesTable = new Dictionary<int, string>();

            // Permit
            valuesTable.Add(1, "Permit");

            // Prohibit
            valuesTable.Add(2, "Prohibit");

            // Only codes 1 (Permit) and 2 (Prohibit) are named.
            setValuesTable(valuesTable);
        }
        #endregion

        public override int init(string modelName, int propID)
        {
            // The firmware operator's own init result is ignored. Only the base init result is
            // returned.
            firmwareOp.init(modelName, (int)PropertyID.PROP_FAXSYSTEMVERSION);
            return base.init(modelName, propID);
        }

        public override void SetAdaptor(Core.Adaptors.Adaptor adaptor)
        {
            firmwareOp.SetAdaptor(adaptor);
            base.SetAdaptor(adaptor);
        }

        public override void SetTarget(Core.Adaptors.Target target)
        {
            firmwareOp.SetTarget(target);
            base.SetTarget(target);
        }
        #region Method getProperty

        /// <summary>
        /// Acquisition of property value
        /// </summary>
        /// <param name="idparam">Designates ID parameter</param>
        /// <returns>Acquired value</returns>
        public override RequestResult GetProperty(object idparam)
        {
            // The setting counts as not supported when the result is null, an error, or has a null
            // or empty StringValue. In that case the device key is never read.
            RequestResult result = firmwareOp.GetProperty(idparam);
            if (result != null && !result.isError() && !string.IsNullOrEmpty(result.StringValue))
            {
                return base.GetProperty(idparam);
            }
            return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
        }
        #endregion

        #region Method setProperty

        /// <summary>
        /// Change setting
        /// </summary>
        /// <param name="idparam">parameter in set</param>
        /// <param name="value">Value of change</param>
        /// <returns>Processing results</returns>
        public override RequestResult SetProperty(object idparam, object value)
        {
            // The same check runs before a write, so nothing is sent when the fax firmware string
            // is missing. Each set costs one extra device read.
            RequestResult result = firmwareOp.GetProperty(idparam);
            if (result != null && !result.isError() && !string.IsNullOrEmpty(result.StringValue))
            {
                return base.SetProperty(idparam, value);
            }
            return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
        }

        #endregion
    }
}
