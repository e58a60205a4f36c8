/*
 * Returns the numeric vender ID for the model name given to init, looked up through the shared
 * UiModelHandler; idparam is ignored.
 */
using System;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
    using Core;
    using Core.Constants;
    using PropertyContainer;

    using System;

    public class UiVenderIDOp : OperatorImpl
    {
        public UiVenderIDOp()
        {
        }
        public override int init(string modelName, int propID)
        {
            this.modelName = modelName;
            // Only the model name is kept; the propID argument is not stored.
            return 0;
        }

        public override RequestResult GetProperty(Object idparam)
        {
            int venderid = UiModelHandler.getUiModelHandler().getVenderID(modelName);
            return new RequestResult(venderid);
        }
    }
}
