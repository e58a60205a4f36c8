/*
 * Integer operator for ID 31200 and key kmDateFormat, with a table naming the three date-format
 * codes.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// DataTimeFormat
    /// </summary>
    public class TimeDateFormatOp : TemplateIntOp
    {
        /// <summary>
        /// The Constructor
        /// </summary>
        public TimeDateFormatOp()
            : base(31200, "kmDateFormat", (int)IntegerValues.On)
        {
            // The codes step by 16 (0, 16, 32), so any other value, such as 8, has no entry in the
            // table.
            Dictionary<int, string> valuesTable = new Dictionary<int, string>();
            valuesTable.Add(0, "YYYY/MM/DD");
            valuesTable.Add(16, "MM/DD/YYYY");
            valuesTable.Add(32, "DD/MM/YYYY");

            setValuesTable(valuesTable);
        }
    }
} // end of namespace
