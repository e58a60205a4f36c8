using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads the values the UI offers for a property from the model's supported-parameter file,
    /// for example the allowed names or a [min, max] pair. No device is asked.
    /// </summary>
    public class UiSupportedParameterOp : OperatorImpl
    {
        private string supportedType;

        public override string[] GetAdaptorType()
        {
            return new string[] { };
        }

        /// <summary>Looks up the model's supported type for the property.</summary>
        public override int init(string modelName, int propID)
        {
            this.modelName = modelName;
            this.propID = propID;
            supportedType = UiModelHandler.getUiModelHandler().getSupportedType(propID, modelName);
            return supportedType != null ? 0 : Operator_Fields.OP_NOT_SUPPORTED;
        }

        /// <summary>
        /// The list for the property and the supported type found by init; without one,
        /// OP_NOT_SUPPORTED.
        /// </summary>
        public override RequestResult GetProperty(object idparam)
        {
            if (supportedType == null)
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            ArrayList list = UiModelHandler.getUiModelHandler().getSupportedParameter(propID, supportedType);
            if (list == null)
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            return new RequestResult(list);
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            return new ErrorResult(Operator_Fields.OP_READ_ONLY);
        }
    }
}
