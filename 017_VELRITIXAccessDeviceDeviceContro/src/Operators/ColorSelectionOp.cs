/*
 * Defines an integer device setting for key kmcpyColorMode, built on the integer template, and
 * registers a table that maps the allowed values 1, 3 and 4 to display names.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Imp.SNMP;
using System.Collections.Generic;


namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class ColorSelectionOp : TemplateIntOp
    {
        public ColorSelectionOp()
            : base(6113, "kmcpyColorMode", 2)
        {
            Dictionary<int, string> hashtable = new Dictionary<int, string>();
            hashtable[1] = "Monochrome";
            hashtable[3] = "Auto Color";
            hashtable[4] = "Full Color";
            this.setValuesTable(hashtable);
        }
    }
}
