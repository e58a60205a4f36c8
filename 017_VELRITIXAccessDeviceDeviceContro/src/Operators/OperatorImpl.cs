using System;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Base of all operators. init resolves the model's logic entry for the property: logicType
    /// is -1 without an entry and 0 when the access is "na"; an operator is valid only with a
    /// positive logicType, an open adaptor and a target. Writes need AllowSet and an access
    /// other than "ro".
    /// </summary>
    public class OperatorImpl : Operator
    {
        protected Adaptor adaptor;
        protected Target target;
        protected AdaptorContext context = new AdaptorContext();
        protected int propID;
        protected string modelName;
        protected int logicType = -1;
        protected bool isWritable;

        /// <summary>
        /// False for operators that must never write, whatever the model table says.
        /// </summary>
        public bool AllowSet { get; set; } = true;

        /// <summary>
        /// False for operators that must not read (the template operators then answer not
        /// supported).
        /// </summary>
        public bool AllowGet { get; set; } = true;

        /// <summary>
        /// Error code of a missing MIB object (SNMP noSuchName), as the adaptor context reports it.
        /// </summary>
        protected const int SNMP_NO_SUCH_NAME = Operator_Fields.OP_NOT_SUPPORTED;

        /// <summary>The placeholder name reported for a device code that has no name.</summary>
        protected const string INVALID_VALUE = "Invalid value";

        /// <summary>The name of the enum member with the value, or null when there is none.</summary>
        protected static string GetEnumString(Type enumType, int value)
        {
            return Enum.IsDefined(enumType, value) ? Enum.GetName(enumType, value) : null;
        }

        /// <summary>
        /// The value of an enum member given by name (or as a defined int), or -1 when the value is
        /// neither.
        /// </summary>
        protected static int ParseEnumValue(Type enumType, object value)
        {
            if (value is int number)
            {
                return Enum.IsDefined(enumType, number) ? number : -1;
            }
            if (value is string name && Enum.IsDefined(enumType, name))
            {
                return Convert.ToInt32(Enum.Parse(enumType, name));
            }
            return -1;
        }

        /// <summary>
        /// The text encoding of the device's strings as the request gives it (an Encoding or an
        /// encoding name under "encoding"); UTF-8 when the request gives none or an unknown name.
        /// </summary>
        protected System.Text.Encoding GetEncoding(object idparam)
        {
            object given = (idparam as System.Collections.Hashtable)?["encoding"];
            if (given is System.Text.Encoding encoding)
            {
                return encoding;
            }
            if (given is string name)
            {
                try
                {
                    return System.Text.Encoding.GetEncoding(name);
                }
                catch (ArgumentException)
                {
                }
            }
            return System.Text.Encoding.UTF8;
        }

        /// <summary>The target the operator sends to.</summary>
        protected Target GetTarget()
        {
            return target;
        }

        public virtual void SetTarget(Target target)
        {
            this.target = target;
        }

        public virtual string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        public virtual void SetAdaptor(Adaptor adaptor)
        {
            this.adaptor = adaptor;
        }

        public virtual void SetPropertyID(int propID)
        {
            this.propID = propID;
        }

        /// <summary>
        /// Returns 0 when the model has a usable logic entry for the property, else
        /// OP_NOT_SUPPORTED.
        /// </summary>
        public virtual int init(string modelName, int propID)
        {
            this.modelName = modelName;
            this.propID = propID;
            ModelHandler handler = ModelHandler.getModelHandler();
            this.logicType = handler.getLogicType(propID, modelName);
            string access = handler.getLogicAttribute(propID, modelName);
            this.isWritable = logicType > 0 && access != null && !access.Equals("ro") && !access.Equals("na");
            return logicType > 0 ? 0 : Operator_Fields.OP_NOT_SUPPORTED;
        }

        /// <summary>Initialises the operator to send to the target through the adaptor.</summary>
        public int init(string modelName, int propID, Target target, Adaptor adaptor)
        {
            SetTarget(target);
            SetAdaptor(adaptor);
            return init(modelName, propID);
        }

        public virtual Task<int> initAsync(string modelName, int propID)
        {
            return Task.FromResult(init(modelName, propID));
        }

        public virtual Task<RequestResult> GetPropertyAsync(object idparam)
        {
            return Task.FromResult(GetProperty(idparam));
        }

        public virtual RequestResult GetProperty(object idparam)
        {
            return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
        }

        public virtual RequestResult SetProperty(object idparam, object value)
        {
            if (!IsValid())
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            return new ErrorResult(Operator_Fields.OP_READ_ONLY);
        }

        /// <summary>
        /// True when init found a logic entry and an open adaptor and a target are set.
        /// </summary>
        public virtual bool IsValid()
        {
            return logicType > 0 && adaptor != null && adaptor.IsValid && target != null;
        }
    }
}
