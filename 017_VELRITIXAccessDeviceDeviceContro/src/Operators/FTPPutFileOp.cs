using System;

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// FTPPutFileOp
    /// </summary>
    public class FTPPutFileOp : OperatorImpl
    { 
        /// <summary>
        /// Initialize for each model, specify the model name and the property ID.
        /// </summary>
        /// <param name="modelName">Model Name</param>
        /// <param name="propID">Property ID</param>
        /// <returns>Initialization result</returns>
        public override int init(string modelName, int propID)
        {
            // Only the model name is kept. The propID argument is ignored and 0 always reports
            // success.
            this.modelName = modelName;
            return 0; // 処理成功を返す。
        }

        /// <summary>
        /// Get Adaptor Type.
        /// </summary>
        /// <returns>Adaptor instance</returns>
        public override String[] GetAdaptorType()
        {
            return new String[] { "FTP" };
        }

        /// <summary>
        /// processing the setting of the property value.
        /// Sequence message.
        /// </summary>
        /// <param name="idparam">Identification parameters</param>
        /// <param name="value">Setting value</param>
        /// <returns>Setting result</returns>
        public override RequestResult SetProperty(Object idparam, Object value)
        {

            //precondition check.
            if (!IsValid())
            {
                return null;
            }


            //send message.
            AdaptorMessage message;
            // No key or message type is set. Only the value goes to the FTP adaptor, and the
            // adaptor decides what to do with it.
            message = AdaptorMessage.create(adaptor);
            message.Value = value;
            // The reply data is not used. Success gives an empty RequestResult.
            this.context.sendMessage(adaptor, target, message);
            ErrorObject eo = this.context.getError();
            if (eo.Error)
            {
                return new ErrorResult(eo);
            }

            //make request result.
            return new RequestResult();
        }
    }
}
