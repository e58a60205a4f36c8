using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Counter reader for models that keep their counters in one engine counter table (a type
    /// column and a value column): GetProperty takes the counter type codes to add up, as an
    /// int[], and sums the values of the rows whose type is one of them. The counting operators
    /// hand it their model, property, adaptor and target.
    /// </summary>
    public class RicohCounterOp : OperatorImpl
    {
        private const string KEY_COUNTER_TYPE = "ricohEngCounterType";
        private const string KEY_COUNTER_VALUE = "ricohEngCounterValue";

        public RicohCounterOp(string modelName, int propID, Adaptor adaptor, Target target)
        {
            this.modelName = modelName;
            this.propID = propID;
            this.adaptor = adaptor;
            this.target = target;
        }

        /// <summary>
        /// The sum of the counters of the given types; OP_INVALID_PARAMETER without types, and
        /// OP_UNEXPECTED_RESPONSE when none of them is in the table.
        /// </summary>
        public override RequestResult GetProperty(object idparam)
        {
            if (!(idparam is int[] counterTypes) || counterTypes.Length == 0)
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);

            ContextData types = Read(KEY_COUNTER_TYPE, out ErrorResult error);
            if (error != null)
                return error;
            ContextData values = Read(KEY_COUNTER_VALUE, out error);
            if (error != null)
                return error;

            ArrayList typeList = types.IntegerList;
            ArrayList valueList = values.IntegerList;
            int sum = 0;
            bool found = false;
            for (int i = 0; i < typeList.Count && i < valueList.Count; i++)
            {
                if (System.Array.IndexOf(counterTypes, (int)typeList[i]) >= 0)
                {
                    sum += (int)valueList[i];
                    found = true;
                }
            }
            return found ? new RequestResult(sum) : new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }

        private ContextData Read(string key, out ErrorResult error)
        {
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = key;
            message.setType(AdaptorMessage.GET);
            ContextData data = context.sendMessage(adaptor, target, message);
            ErrorObject eo = context.getError();
            error = eo.Error ? new ErrorResult(eo) : data == null ? new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE) : null;
            return data;
        }
    }
}
