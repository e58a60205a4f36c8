using System;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads an integer column as a list. With a values table each code is reported as its name.
    /// UseIndexes (default true) attaches the row indexes to the result.
    /// </summary>
    public class TemplateIntArrayOp : TemplateIntOp
    {
        public bool UseIndexes { get; set; } = true;

        public TemplateIntArrayOp(int propId, string key, int deviceIndex)
            : base(propId, key, deviceIndex)
        {
        }

        /// <summary>The names and values of enumType name the codes.</summary>
        public TemplateIntArrayOp(int propId, string key, int deviceIndex, Type enumType)
            : base(propId, key, deviceIndex, enumType)
        {
        }

        /// <summary>
        /// A write returns the single written value; a read the whole list. A code without a
        /// name makes the read OP_UNEXPECTED_RESPONSE.
        /// </summary>
        protected override RequestResult toRequestResult(bool isSetOperation)
        {
            if (isSetOperation)
                return base.toRequestResult(true);
            if (vh == null || vh.Count == 0)
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            ArrayList values = new ArrayList();
            foreach (object code in vh.IntegerList)
            {
                object value = convertGetValue((int)code);
                if (value == null)
                    return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                values.Add(value);
            }
            RequestResult result = new RequestResult(values);
            if (UseIndexes)
                result.Index = vh.SubList;
            return result;
        }
    }
}
