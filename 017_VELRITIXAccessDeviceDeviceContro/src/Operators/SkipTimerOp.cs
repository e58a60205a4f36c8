/*
 * Reads and writes one device integer over the Snmp adaptor, under the key set in the constructor
 * and always at index 1, and shows it to callers as five times the stored count. GetProperty and
 * SetProperty each build an adaptor message, send it through the context and keep the reply in
 * cxData. GetSkipTimerValue then scales that reply, so it only means something after a send.
 * SetProperty checks the caller's value and divides it by five before sending, and it returns the
 * value from the device's reply, not the input.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class SkipTimerOp : OperatorImpl
    {
        /// <summary>
        /// These bounds apply to the stored count, not to the caller's value. After the divide by
        /// five, the accepted inputs run from 5 to 90.
        /// </summary>
        private const int MAX_TIMER = 18;
        private const int MIN_TIMER = 1;

        private string key;
        private ContextData cxData;
        /// <summary>
        /// Row index added to every message. Nothing in this class changes it from 1.
        /// </summary>
        private int hrDeviceIndex = 1;

        public SkipTimerOp()
        {
            propID = 0x141c;
            key = "kmJobSkipTimer";
        }

        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        //get the property
        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            AdaptorMessage msg = AdaptorMessage.create(adaptor);
            msg.Key = key;
            msg.setType(AdaptorMessage.GET);
            msg.addIndex(hrDeviceIndex);
            msg.setParameter((Hashtable)idparam);
            // The reply is kept in the field so GetSkipTimerValue can read it. The error state is
            // then read from the context, not from the reply.
            cxData = context.sendMessage(adaptor, target, msg);

            ErrorObject error = context.getError();
            RequestResult result;
            if (error.Error)
            {
                result = new ErrorResult();
                result.setValue(error);
            }
            else
            {
                result = new RequestResult();
                result.setValue(GetSkipTimerValue());
            }
            return result;
        }

        private int GetSkipTimerValue()
        {
            // Example: a stored count of 6 is returned as 30.
            return cxData.getIntegerAt(0) * 5;
        }

        //set the property
        public override RequestResult SetProperty(object idparam, object value)
        {
            if (!IsValid())
            {
                return null;
            }

            RequestResult result;
            if (!isWritable)
            {
                result = new ErrorResult(Operator_Fields.OP_READ_ONLY);
                return result;
            }

            if (!(value is int))
            {
                result = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                return result;
            }

            int v = SetSkipTimerValue(value);
            if (v == -1)
            {
                result = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                return result;
            }

            AdaptorMessage msg = AdaptorMessage.create(adaptor);
            msg.Key = key;
            msg.setType(AdaptorMessage.SET);
            msg.addIndex(hrDeviceIndex);
            msg.setParameter((Hashtable)idparam);
            msg.Value = v;
            cxData = context.sendMessage(adaptor, target, msg);
            ErrorObject error = context.getError();
            if (error.Error)
            {
                result = new ErrorResult(error);
                return result;
            }
            else
            {
               // The result is rebuilt from the reply to the set, so it shows what the device
               // holds after the write.
               result = new RequestResult(GetSkipTimerValue());
                return result;
            }
        }

        private int SetSkipTimerValue(object value)
        {
            int timervalue = (int)value;
            // Returns -1 to reject. For example, 32 fails here, 30 gives 6, 95 gives 19 and fails
            // the range check, and 0 gives 0 and also fails the range check.
            if (timervalue % 5 != 0) return -1;
            var result = timervalue / 5;
            if (result < MIN_TIMER || result > MAX_TIMER) return -1;
            return result;
        }

    }
}
