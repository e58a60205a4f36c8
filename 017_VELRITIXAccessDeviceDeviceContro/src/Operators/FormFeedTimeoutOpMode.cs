/*
 * Reads and writes the kcprtFormFeedTimeout value over the Snmp adaptor, scaling by 5 between the
 * caller's value and the device's raw count. GetProperty and SetProperty each build a message at
 * index 1, send it through the context and keep the reply in sendReceiveTable1.
 * CalculateDisplayTimer then reads that reply to form the result, so it must only run after a
 * send. A context error becomes an ErrorResult instead.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FormFeedTimeoutOpMode : OperatorImpl
    {
        public FormFeedTimeoutOpMode()
        {
            propID = 5115;
            this.propKey = "kcprtFormFeedTimeout";
        }

        public override string[] GetAdaptorType()
        {
            return new string[1]
            {
        "Snmp"
            };
        }

        public override RequestResult GetProperty(object idparam)
        {
            // When IsValid fails, the method returns null rather than an ErrorResult.
            if (!IsValid())
                return null;
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = this.propKey;
            message.setType(AdaptorMessage.GET);
            message.addIndex(this.index01);
            // idparam must be a Hashtable or null; any other type makes this cast throw.
            message.setParameter((System.Collections.Hashtable)idparam);
            // The reply is kept in the field so that CalculateDisplayTimer can read it next.
            sendReceiveTable1 = context.sendMessage(adaptor, target, message);
            ErrorObject error = context.getError();
            RequestResult requestResult;
            if (error.Error)
            {
                requestResult = new ErrorResult();
                requestResult.setValue(error);
            }
            else
            {
                requestResult = new RequestResult();
                requestResult.setValue(this.CalculateDisplayTimer());
            }
            return requestResult;
        }

        /// <summary>
        /// Scales the first integer of the last reply back to the caller's value; for example, a
        /// raw 12 yields 60.
        /// </summary>
        private int CalculateDisplayTimer()
        {
            return sendReceiveTable1.getIntegerAt(0) * 5;
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            if (!IsValid())
                return null;
            RequestResult requestResult;
            if (!isWritable)
            {
                requestResult = new ErrorResult(Operator_Fields.OP_READ_ONLY);
                return requestResult;
            }
            // Only a boxed int is accepted. A string such as "60" is rejected here, so
            // Convert.ToInt32 below only ever sees an int.
            if (!(value is int))
            {
                requestResult = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                return requestResult;
            }
            int steps = this.CalculateTimer(System.Convert.ToInt32(value));
            if (steps == -1)
            {
                requestResult = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                return requestResult;
            }
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = this.propKey;
            message.setType(AdaptorMessage.SET);
            message.addIndex(this.index01);
            message.setParameter((System.Collections.Hashtable)idparam);
            message.Value = steps;
            // The value returned to the caller is computed from the SET reply, not copied from the
            // input.
            sendReceiveTable1 = context.sendMessage(adaptor, target, message);
            ErrorObject error = context.getError();
            if (error.Error)
                requestResult = new ErrorResult(error);
            else
                requestResult = new RequestResult(this.CalculateDisplayTimer());
            return requestResult;
        }

        /// <summary>
        /// Accepts only multiples of 5 from 0 to 495. For example, 60 becomes 12 steps, while 62
        /// (not a multiple), 500 (100 steps) and -5 (-1 steps) all return -1.
        /// </summary>
        private int CalculateTimer(int minutes)
        {
            int result = minutes;
            if (result % 5 != 0)
                return -1;
            int steps = result / 5;
            if (steps < 0 || steps > 99)
                return -1;
            return steps;
        }

        /// <summary>
        /// These constants record the same 0 to 99 step range that CalculateTimer checks with
        /// literal numbers.
        /// </summary>
        private const int ENTRY_TIME_VALUE_MAX = 99;
        private const int ENTRY_TIME_VALUE_MIN = 0;
        private string propKey;
        private ContextData sendReceiveTable1;
        /// <summary>
        /// The SNMP index added to every GET and SET message this class sends.
        /// </summary>
        private int index01 = 1;
    }
}
