using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Net;
using OBROVIK.Utility.DomainModel;
using Log = OBROVIK.Utility.Common.Log.Log;
using Microsoft.Extensions.Logging;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// TCPReadDataOp
    /// </summary>
    public class TCPReadDataOp : OperatorImpl
    {
        /// <summary>
        /// Get the communication method
        /// </summary>
        /// <returns>The communication method</returns>
        public override string[] GetAdaptorType()
        {
            return new string[] { AdaptorType.SNMP };
        } // end of GetAdaptorType

        /// <summary>
        /// Only the model name is kept. propID is ignored, and 0 is always returned.
        /// </summary>
        public override int init(string modelName, int propID)
        {
            this.modelName = modelName;
            return 0;
        }

        /// <summary>
        /// Read data from the device.
        /// </summary>
        /// <param name="idparam">Communication ID</param>
        /// <returns>The data read from the device.</returns>
        public override RequestResult GetProperty(object idparam)
        {
            // An invalid operator returns null, not an ErrorResult.
            if (!IsValid())
            {
                return null;
            } // end of if

            // No key is set, so the idparam Hashtable alone identifies what is read. Passing any
            // other type throws on the cast.
            AdaptorMessage msg = AdaptorMessage.create(adaptor);
            msg.setType(AdaptorMessage.GET);
            msg.setParameter((Hashtable)idparam);

            ContextData cxData = context.sendMessage(adaptor, target, msg);
            ErrorObject error = context.getError();

            if (error.Error)
            {
                return new ErrorResult(error);
            }

            // The reply is always returned as a string.
            return new RequestResult(cxData.getString());
        }
    }
}
