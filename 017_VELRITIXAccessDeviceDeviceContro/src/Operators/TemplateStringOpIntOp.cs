using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// An integer setting whose MIB object and value names depend on another setting: the value
    /// name that templateIntOp reads (e.g. a compatibility level) picks an Info of the info table,
    /// which gives the key, device index and value names to read or write with.
    /// </summary>
    public class TemplateStringOpIntOp : TemplateIntOp
    {
        /// <summary>
        /// Key, device index and value names used under one value of templateIntOp.
        /// </summary>
        public class Info
        {
            public Info(string key, int deviceIndex)
            {
                Key = key;
                DeviceIndex = deviceIndex;
            }

            public string Key { get; }

            public int DeviceIndex { get; }

            public Dictionary<int, string> Values { get; } = new Dictionary<int, string>();

            public string this[int code]
            {
                get { return Values.TryGetValue(code, out string name) ? name : null; }
                set { Values[code] = value; }
            }
        }

        /// <summary>
        /// The operator whose value name selects the Info.
        /// </summary>
        protected TemplateIntOp templateIntOp;

        private Dictionary<string, Info> infoTable = new Dictionary<string, Info>();

        public TemplateStringOpIntOp(int propId, string key, int deviceIndex)
            : base(propId, key, deviceIndex)
        {
        }

        protected void setInfoTable(Dictionary<string, Info> table)
        {
            infoTable = table ?? new Dictionary<string, Info>();
        }

        /// <summary>
        /// The selecting operator is set up for the same model and property.
        /// </summary>
        public override int init(string modelName, int propID)
        {
            templateIntOp?.init(modelName, propID);
            return base.init(modelName, propID);
        }

        public override void SetAdaptor(Adaptor adaptor)
        {
            templateIntOp?.SetAdaptor(adaptor);
            base.SetAdaptor(adaptor);
        }

        public override void SetTarget(Target target)
        {
            templateIntOp?.SetTarget(target);
            base.SetTarget(target);
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
                return null;
            RequestResult error = SelectInfo(idparam);
            return error ?? base.GetProperty(idparam);
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            if (!IsValid())
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            RequestResult error = SelectInfo(idparam);
            return error ?? base.SetProperty(idparam, value);
        }

        /// <summary>
        /// Reads the selecting value and takes over key, device index and value names of its
        /// Info; the read error, or OP_UNEXPECTED_RESPONSE for a value without an Info.
        /// </summary>
        private RequestResult SelectInfo(object idparam)
        {
            if (templateIntOp == null)
                return new ErrorResult(Operator_Fields.OP_NOT_INITIALIZED);
            RequestResult selector = templateIntOp.GetProperty(idparam);
            if (selector == null || selector.isError())
                return selector ?? new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            string name = selector.StringValue;
            if (name == null || !infoTable.TryGetValue(name, out Info info))
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            key = info.Key;
            deviceIndex = info.DeviceIndex;
            setValuesTable(info.Values);
            return null;
        }
    }
}
