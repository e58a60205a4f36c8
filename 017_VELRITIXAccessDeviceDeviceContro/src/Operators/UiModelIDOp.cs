/*
 * Returns the numeric model ID for the model name given to init, looked up through the shared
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

    public class UiModelIDOp : OperatorImpl
    {
        public UiModelIDOp()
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
            int modelid = UiModelHandler.getUiModelHandler().getModelID(modelName);
            return new RequestResult(modelid);
        }
    }
}
