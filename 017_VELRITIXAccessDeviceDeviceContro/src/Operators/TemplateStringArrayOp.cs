using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads a string column as a list. UseIndexes (default true) attaches the row indexes to
    /// the result.
    /// </summary>
    public class TemplateStringArrayOp : TemplateStringOp
    {
        public bool UseIndexes { get; set; } = true;

        public TemplateStringArrayOp(int propId, string key, int deviceIndex)
            : base(propId, key, deviceIndex)
        {
        }

        /// <summary>A write returns the written string; a read the whole list.</summary>
        protected override RequestResult toRequestResult(bool isSetOperation)
        {
            if (isSetOperation)
                return base.toRequestResult(true);
            if (vh == null || vh.Count == 0)
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            RequestResult result = new RequestResult(vh.StringList);
            if (UseIndexes)
                result.Index = vh.SubList;
            return result;
        }
    }
}
