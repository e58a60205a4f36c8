using System.Collections;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads or writes one MIB object named by key. A read fetches the object below the key
    /// (and below deviceIndex when it is above 0) into vh; a write sends the value that
    /// translateSetValue returns to key.deviceIndex (plus the SNMP index when it is set).
    /// Derived classes turn vh into a result in toRequestResult.
    /// </summary>
    public class TemplateOp : OperatorImpl
    {
        protected string key;
        protected int deviceIndex;
        protected ContextData vh;
        private int snmpIndex;

        public TemplateOp(int propId, string key, int deviceIndex)
        {
            this.propID = propId;
            this.key = key;
            this.deviceIndex = deviceIndex;
        }

        /// <summary>Uses another device index (the first index below the key).</summary>
        protected void setDeviceIndex(int deviceIndex)
        {
            this.deviceIndex = deviceIndex;
        }

        /// <summary>Uses another MIB object as the key.</summary>
        protected void SetKey(string key)
        {
            this.key = key;
        }

        /// <summary>Position in the read reply that the result is taken from.</summary>
        public void setSnmpIndex(int index)
        {
            this.snmpIndex = index;
        }

        public int getSnmpIndex()
        {
            return snmpIndex;
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
                return null;
            if (!AllowGet)
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            ErrorResult error = SendRequest(idparam, AdaptorMessage.GET, null);
            return error ?? toRequestResult(false);
        }

        public override async Task<RequestResult> GetPropertyAsync(object idparam)
        {
            if (!IsValid())
                return null;
            if (!AllowGet)
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            ErrorResult error = SendRequest(idparam, AdaptorMessage.GET, null);
            return error ?? await toRequestResultAsync(false);
        }

        /// <summary>
        /// Not valid gives OP_NOT_SUPPORTED, a read-only property OP_READ_ONLY and a value that
        /// translateSetValue rejects OP_INVALID_PARAMETER.
        /// </summary>
        public override RequestResult SetProperty(object idparam, object value)
        {
            if (!IsValid())
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            if (!AllowSet || !isWritable)
                return new ErrorResult(Operator_Fields.OP_READ_ONLY);
            object v = value == null ? null : translateSetValue(value);
            if (v == null)
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            ErrorResult error = SendRequest(idparam, AdaptorMessage.SET, v);
            return error ?? toRequestResult(true);
        }

        /// <summary>The value to send for a write, or null to refuse it. Default: unchanged.</summary>
        protected virtual object translateSetValue(object value)
        {
            return value;
        }

        /// <summary>Default: the string at the SNMP index (position 0 after a write).</summary>
        protected virtual RequestResult toRequestResult(bool isSetOperation)
        {
            if (vh == null || vh.Count == 0)
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            RequestResult result = new RequestResult(vh.getStringAt(isSetOperation ? 0 : snmpIndex));
            result.Index = vh.SubList;
            return result;
        }

        protected virtual Task<RequestResult> toRequestResultAsync(bool isSetOperation)
        {
            return Task.FromResult(toRequestResult(isSetOperation));
        }

        /// <summary>
        /// Reads (value null) or writes the operator's key at its device index (and SNMP index,
        /// when set), keeping the reply in vh; null on success, else the error.
        /// </summary>
        protected RequestResult sendMessage(object idparam, Target dt, object value)
        {
            Target saved = target;
            target = dt;
            try
            {
                return SendRequest(idparam, value == null ? AdaptorMessage.GET : AdaptorMessage.SET, value);
            }
            finally
            {
                target = saved;
            }
        }

        /// <summary>
        /// Reads (value null) or writes another key below the operator's device index and the
        /// given indexes; the reply goes to data. Null on success, else the error.
        /// </summary>
        protected RequestResult sendMessage(ref ContextData data, string key, int[] indexes, Hashtable idparam, Target dt, object value)
        {
            return sendMessage(ref data, key, deviceIndex, indexes, idparam, dt, value);
        }

        /// <summary>
        /// Reads (value null) or writes the key below the device index (when above 0) and the
        /// given indexes; the reply goes to data. Null on success, else the error.
        /// </summary>
        protected RequestResult sendMessage(ref ContextData data, string key, int deviceIndex, int[] indexes, Hashtable idparam, Target dt, object value)
        {
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = key;
            if (deviceIndex > 0)
                message.addIndex(deviceIndex);
            if (indexes != null)
            {
                foreach (int i in indexes)
                    message.addIndex(i);
            }
            if (idparam != null && message.setParameter(idparam) != 0)
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            if (value == null)
            {
                message.setType(AdaptorMessage.GET);
            }
            else
            {
                message.setType(AdaptorMessage.SET);
                message.Value = value;
            }
            data = context.sendMessage(adaptor, dt, message);
            ErrorObject eo = context.getError();
            if (eo.Error)
                return new ErrorResult(eo);
            if (data == null)
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            return null;
        }

        /// <summary>
        /// Sends the message and keeps the reply in vh; returns null on success, else the error.
        /// </summary>
        private ErrorResult SendRequest(object idparam, sbyte type, object value)
        {
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = key;
            if (type == AdaptorMessage.SET)
            {
                message.addIndex(deviceIndex);
                if (snmpIndex > 0)
                    message.addIndex(snmpIndex);
                message.Value = value;
            }
            else if (deviceIndex > 0)
            {
                message.addIndex(deviceIndex);
            }
            if (idparam is Hashtable param && message.setParameter(param) != 0)
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            message.setType(type);
            vh = context.sendMessage(adaptor, target, message);
            ErrorObject eo = context.getError();
            if (eo.Error)
                return new ErrorResult(eo);
            if (vh == null)
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            return null;
        }
    }
}
