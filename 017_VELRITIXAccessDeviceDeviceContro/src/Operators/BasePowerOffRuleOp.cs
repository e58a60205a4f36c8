using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// One condition of the power off (off mode) rule: "On" when its bit is set in the rule bit
    /// field kmOffModeRule, "Off" when not. A write changes only that bit and writes the field
    /// back.
    /// </summary>
    public abstract class BasePowerOffRuleOp : OperatorImpl
    {
        /// <summary>
        /// Bit positions in the rule field, in the order of the deep sleep setting types where a
        /// condition has one.
        /// </summary>
        public enum OfflineRuleBit
        {
            BIT_NETPRINT = 0,
            BIT_PRNTRESERVED = 1,
            BIT_RAMDISK = 2,
            BIT_USBMEM = 3,
            BIT_NICRESERVED = 4,
            BIT_FAXRESERVED = 5,
            BIT_IEEE1284 = 6,
            BIT_REMOTEDIAGNOSIS = 7,
            BIT_INPUTTERMINATION = 9
        }

        private const string KEY = "kmOffModeRule";
        private const int DEVICE_INDEX = 1;
        private const string ON_VALUE = "On";
        private const string OFF_VALUE = "Off";

        private readonly int bit;

        protected BasePowerOffRuleOp(int propID, int bit)
        {
            this.propID = propID;
            this.bit = bit;
        }

        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }
            RequestResult err = Send((Hashtable)idparam, null, out ContextData data);
            if (err != null)
            {
                return err;
            }
            if (data == null || data.Count == 0)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            return new RequestResult(((data.getIntegerAt(0) >> bit) & 1) == 1 ? ON_VALUE : OFF_VALUE);
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            if (!IsValid())
            {
                return null;
            }
            if (!isWritable)
            {
                return new ErrorResult(Operator_Fields.OP_READ_ONLY);
            }
            if (!ON_VALUE.Equals(value) && !OFF_VALUE.Equals(value))
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }
            RequestResult err = Send((Hashtable)idparam, null, out ContextData data);
            if (err != null)
            {
                return err;
            }
            if (data == null || data.Count == 0)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            int field = data.getIntegerAt(0);
            field = ON_VALUE.Equals(value) ? field | (1 << bit) : field & ~(1 << bit);
            err = Send((Hashtable)idparam, field, out data);
            return err ?? new RequestResult(value);
        }

        /// <summary>Reads the rule field (value null) or writes it; the error of a failed request.</summary>
        private RequestResult Send(Hashtable idparam, object value, out ContextData data)
        {
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = KEY;
            message.addIndex(DEVICE_INDEX);
            message.setParameter(idparam);
            if (value == null)
            {
                message.setType(AdaptorMessage.GET);
            }
            else
            {
                message.setType(AdaptorMessage.SET);
                message.Value = value;
            }
            data = context.sendMessage(adaptor, target, message);
            ErrorObject eo = context.getError();
            return eo.Error ? new ErrorResult(eo) : null;
        }
    }
}
