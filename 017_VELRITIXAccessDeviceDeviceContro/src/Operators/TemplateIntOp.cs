using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Gets and sets an integer MIB object. With a values table (or an enum type) the device
    /// code is reported as its name, and a name is turned back into the code for a write.
    /// </summary>
    public class TemplateIntOp : TemplateOp
    {
        protected Dictionary<int, string> valuesTable;
        protected Type enumType;
        /// <summary>Names to codes; several names may share a code (a read gives the first).</summary>
        protected Dictionary<string, int> valuesMap;
        private int? max;
        private readonly HashSet<int> disabledValues = new HashSet<int>();

        public TemplateIntOp(int propId, string key, int deviceIndex)
            : base(propId, key, deviceIndex)
        {
        }

        /// <summary>The names and values of enumType map device codes to names.</summary>
        public TemplateIntOp(int propId, string key, int deviceIndex, Type enumType)
            : base(propId, key, deviceIndex)
        {
            this.enumType = enumType;
        }

        /// <summary>The enum type that names the device codes (null: plain codes).</summary>
        protected Type EnumType
        {
            get { return enumType; }
            set { enumType = value; }
        }

        /// <summary>The largest code a write may send.</summary>
        protected void setMax(int max)
        {
            this.max = max;
        }

        /// <summary>A code that this device does not take: a write of it is refused.</summary>
        protected void disableValue(int code)
        {
            disabledValues.Add(code);
        }

        /// <summary>
        /// The codes and names of the model data table tableId (empty when the model has none).
        /// </summary>
        protected Dictionary<int, string> getSupportedParams(int tableId)
        {
            Dictionary<int, string> values = new Dictionary<int, string>();
            System.Collections.Hashtable table = ModelHandler.getModelHandler().getTable(tableId);
            if (table != null)
            {
                foreach (System.Collections.DictionaryEntry entry in table)
                {
                    int code;
                    if (int.TryParse(Convert.ToString(entry.Key), out code))
                        values[code] = Convert.ToString(entry.Value);
                }
            }
            return values;
        }

        public void setValuesTable(Dictionary<int, string> table)
        {
            this.valuesTable = table;
        }

        /// <summary>
        /// The name of the code from the values table or enum type; without either the code
        /// itself. An unknown code gives null.
        /// </summary>
        protected virtual object convertGetValue(int val)
        {
            if (valuesTable != null)
            {
                string name;
                return valuesTable.TryGetValue(val, out name) ? name : null;
            }
            if (valuesMap != null)
            {
                foreach (KeyValuePair<string, int> pair in valuesMap)
                {
                    if (pair.Value == val)
                        return pair.Key;
                }
                return null;
            }
            if (enumType != null)
            {
                object e = Enum.ToObject(enumType, val);
                return Enum.IsDefined(enumType, e) ? e.ToString() : null;
            }
            return val;
        }

        /// <summary>Turns a name from the values table or enum type into its code.</summary>
        protected virtual void parseSetValue(ref object o)
        {
            if (o is string name)
            {
                int mapped;
                if (valuesMap != null && valuesMap.TryGetValue(name, out mapped))
                {
                    o = mapped;
                    return;
                }
                if (valuesTable != null)
                {
                    foreach (KeyValuePair<int, string> pair in valuesTable)
                    {
                        if (pair.Value == name)
                        {
                            o = pair.Key;
                            return;
                        }
                    }
                }
                else if (enumType != null && Enum.IsDefined(enumType, name))
                {
                    o = Convert.ToInt32(Enum.Parse(enumType, name));
                }
            }
            else if (o is Enum)
            {
                o = Convert.ToInt32(o);
            }
        }

        /// <summary>
        /// An int, a numeric string or a known name is sent as int; anything else is refused.
        /// </summary>
        protected override object translateSetValue(object value)
        {
            object o = CheckedSetValue(value);
            if (o is int code && (disabledValues.Contains(code) || (max.HasValue && code > max.Value)))
                return null;
            return o;
        }

        private object CheckedSetValue(object value)
        {
            object o = value;
            parseSetValue(ref o);
            if (o is int)
                return o;
            int n;
            if (o is string s && int.TryParse(s, out n))
            {
                if (valuesTable != null && !valuesTable.ContainsKey(n))
                    return null;
                return n;
            }
            return null;
        }

        /// <summary>
        /// The integer at the SNMP index (position 0 after a write) through convertGetValue; a
        /// null conversion is OP_UNEXPECTED_RESPONSE.
        /// </summary>
        protected override RequestResult toRequestResult(bool isSetOperation)
        {
            if (vh == null || vh.Count == 0)
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            object value = convertGetValue(vh.getIntegerAt(isSetOperation ? 0 : getSnmpIndex()));
            if (value == null)
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            RequestResult result = new RequestResult(value);
            result.Index = vh.SubList;
            return result;
        }
    }
}
