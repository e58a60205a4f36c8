/*
 * Reads one value for a fixed key with a single GET, optionally at fixed table indexes, and
 * returns it as a string or an int according to the configured type. GetProperty sends the message
 * through SendMessage, which stores the reply in cxData. GetValue then reads the first entry of
 * that reply, so it must run after a successful send.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class SimpleReadOperator : OperatorImpl
    {
        private readonly string key;
        /// <summary>
        /// Only typeof(string) and typeof(int) are handled; any other type makes GetValue return
        /// null, which is then wrapped in a result as it is.
        /// </summary>
        private Type returnedType;
        private readonly int[] indexes;
        /// <summary>
        /// Replaced by each reply; GetValue reads the latest one.
        /// </summary>
        private ContextData cxData = new ContextData();

        public SimpleReadOperator(int propID, string key, Type returnedType, int[] indexes)
        {
            this.propID = propID;
            this.key = key;
            this.returnedType = returnedType;
            this.indexes = indexes;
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
            // A non-null return here is the context's error and is passed on without a value being
            // read.
            RequestResult result = this.SendMessage((Hashtable)idparam, this.target, this.indexes);
            if (result != null)
            {
                return result;
            }
            // With returnedType int, for example, the first integer of the reply becomes the
            // result value.
            return new RequestResult(GetValue());
        }

        private object GetValue()
        {
            object returnedValue = null;
            if (this.returnedType.Equals(typeof(string)))
            {
                returnedValue = cxData.getStringAt(0);
            }
            else if (this.returnedType.Equals(typeof(int)))
            {
                returnedValue = cxData.getIntegerAt(0);
            }
            return returnedValue;
        }

        private RequestResult SendMessage(Hashtable idparam, Target dt, int[] indexesArray)
        {
            AdaptorMessage message = AdaptorMessage.create(this.adaptor);
            message.Key = this.key;
            message.setType(AdaptorMessage.GET);
            message.setParameter(idparam);
            // Indexes are appended in array order; for example, { 1 } adds the single index 1, and
            // a null or empty array adds none.
            if ((indexesArray != null) && (indexesArray.Length > 0))
            {
                foreach (int i in indexesArray)
                {
                    message.addIndex(i);
                }
            }
            // The context's error state is checked right after this send, so the check reflects
            // this message.
            cxData = this.context.sendMessage(this.adaptor, dt, message);
            ErrorObject err = this.context.getError();
            if (err.Error)
            {
                return new ErrorResult(err);
            }
            return null;
        }

    }
}
