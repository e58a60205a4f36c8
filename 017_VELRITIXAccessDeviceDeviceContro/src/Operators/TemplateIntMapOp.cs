using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// An integer MIB column read as a map: each row of the column is reported as [key name,
    /// value], where the key names come from LoadKeys (row n has the key added at position n - 1).
    /// A write takes such rows and writes each row whose value is not null to its row.
    /// </summary>
    public class TemplateIntMapOp : TemplateIntOp
    {
        private readonly Dictionary<int, string> keys = new Dictionary<int, string>();
        private readonly string keyPrefix;

        public TemplateIntMapOp(int propId, string key, int deviceIndex, Type enumType, string keyPrefix)
            : base(propId, key, deviceIndex, enumType)
        {
            this.keyPrefix = keyPrefix ?? string.Empty;
        }

        /// <summary>Adds the key name of a position; null on success, else the error. Default: no keys.</summary>
        public virtual RequestResult LoadKeys(object idparam)
        {
            return null;
        }

        protected void AddKey(int position, string name)
        {
            keys[position] = keyPrefix + convertKeyString(name);
        }

        /// <summary>The key name as reported. Default: unchanged.</summary>
        protected virtual string convertKeyString(string key)
        {
            return key;
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }
            keys.Clear();
            RequestResult err = LoadKeys(idparam);
            if (err != null)
            {
                return err;
            }
            return base.GetProperty(idparam);
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            if (!IsValid())
            {
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            }
            if (!AllowSet || !isWritable)
            {
                return new ErrorResult(Operator_Fields.OP_READ_ONLY);
            }
            if (!(value is IList rows) || !(idparam is Hashtable param))
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }
            keys.Clear();
            RequestResult err = LoadKeys(idparam);
            if (err != null)
            {
                return err;
            }
            RequestResult result = null;
            foreach (object item in rows)
            {
                if (!(item is IList row) || row.Count < 2 || row[1] == null)
                {
                    continue;
                }
                int position = FindPosition(row[0] as string);
                if (position < 0)
                {
                    return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                }
                object toSet = translateSetValue(row[1]);
                if (toSet == null)
                {
                    return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                }
                param["index"] = position + 1;
                err = sendMessage(param, target, toSet);
                param.Remove("index");
                if (err != null)
                {
                    return err;
                }
                result = toRequestResult(true);
                if (result.isError())
                {
                    return result;
                }
            }
            return result ?? new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
        }

        /// <summary>
        /// Writes the value to the row idparam["index"] of the column; null on success, else the
        /// error. The reply is kept for toRequestResult(true).
        /// </summary>
        protected RequestResult sendMessage(Hashtable idparam, Target dt, object value)
        {
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = key;
            message.setType(AdaptorMessage.SET);
            message.addIndex(deviceIndex);
            if (message.setParameter(idparam) != 0)
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }
            message.Value = value;
            vh = context.sendMessage(adaptor, dt, message);
            ErrorObject eo = context.getError();
            if (eo.Error)
            {
                return new ErrorResult(eo);
            }
            return vh == null ? new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE) : null;
        }

        /// <summary>After a read: the rows [key name, value]; after a write: the value written.</summary>
        protected override RequestResult toRequestResult(bool isSetOperation)
        {
            if (isSetOperation)
            {
                return base.toRequestResult(true);
            }
            if (vh == null)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            ArrayList rows = new ArrayList();
            ArrayList indexes = vh.SubList;
            for (int i = 0; i < vh.Count; i++)
            {
                int row = Convert.ToInt32(vh.getSubAt(i));
                string name;
                if (!keys.TryGetValue(row - 1, out name))
                {
                    name = row.ToString();
                }
                rows.Add(new ArrayList { name, convertGetValue(vh.getIntegerAt(i)) });
            }
            RequestResult result = new RequestResult(rows);
            result.Index = indexes;
            return result;
        }

        private int FindPosition(string name)
        {
            foreach (KeyValuePair<int, string> pair in keys)
            {
                if (pair.Value == name)
                {
                    return pair.Key;
                }
            }
            return -1;
        }
    }
}
