/*
 * Sends one SET adaptor message with the caller's value and Hashtable parameters, and returns an
 * empty RequestResult on success. The steps match TCPReadWriteDataOp except that the ContextData
 * reply is discarded.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Net;
using OBROVIK.Utility.DomainModel;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// TCPWriteDataOp
    /// </summary>
    public class TCPWriteDataOp : OperatorImpl
    {
        /// <summary>
        /// Get the communication method
        /// </summary>
        /// <returns>The communication method</returns>
        public override string[] GetAdaptorType()
        {
            return new string[] { AdaptorType.SNMP };
        } // end of GetAdaptorType

        public override int init(string modelName, int propID)
        {
            this.modelName = modelName;
            return 0;
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            if (!IsValid())
            {
                // Null rather than an ErrorResult signals that IsValid failed.
                return null;
            } // end of if

            AdaptorMessage msg = AdaptorMessage.create(adaptor);
            msg.setType(AdaptorMessage.SET);
            // A non-Hashtable idparam throws InvalidCastException here.
            msg.setParameter((Hashtable)idparam);
            msg.Value = value;

            // The reply is discarded, and success is judged only by the error that the context
            // holds afterwards.
            context.sendMessage(adaptor, target, msg);
            ErrorObject error = context.getError();

            if (error.Error)
            {
                return new ErrorResult(error);
            }

            // Success carries no value, unlike TCPReadWriteDataOp, which wraps the reply string.
            return new RequestResult();
        }
    }
}
