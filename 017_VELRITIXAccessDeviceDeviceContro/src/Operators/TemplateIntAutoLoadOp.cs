using System;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// A TemplateIntOp whose values table is loaded from the model data table tableId when the
    /// operator is initialised, unless a table was set already.
    /// </summary>
    public class TemplateIntAutoLoadOp : TemplateIntOp
    {
        private readonly int tableId;
        private readonly bool reload;

        public TemplateIntAutoLoadOp(int propId, string key, int deviceIndex, int tableId)
            : base(propId, key, deviceIndex)
        {
            this.tableId = tableId;
        }

        /// <summary>With reload, the table is loaded again at every init.</summary>
        public TemplateIntAutoLoadOp(int propId, string key, int deviceIndex, int tableId, bool reload)
            : this(propId, key, deviceIndex, tableId)
        {
            this.reload = reload;
        }

        public override int init(string modelName, int propID)
        {
            if (valuesTable == null || reload)
            {
                Hashtable table = ModelHandler.getModelHandler().getTable(tableId);
                if (table != null)
                {
                    Dictionary<int, string> values = new Dictionary<int, string>();
                    foreach (DictionaryEntry entry in table)
                    {
                        int code;
                        if (int.TryParse(Convert.ToString(entry.Key), out code))
                            values[code] = Convert.ToString(entry.Value);
                    }
                    setValuesTable(values);
                }
            }
            return base.init(modelName, propID);
        }
    }
}
