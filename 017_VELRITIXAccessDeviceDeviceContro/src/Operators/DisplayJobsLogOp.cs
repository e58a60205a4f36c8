/*
 * Sets up a TemplateIntOp for kmJobLogDisplaySetting whose value table labels 0 as Hide all and 1
 * as Show all.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    internal class DisplayJobsLogOp : TemplateIntOp
    {
        public DisplayJobsLogOp()
            : base(5164, "kmJobLogDisplaySetting", 1)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            dic[0] = "Hide all";
            dic[1] = "Show all";
            setValuesTable(dic);
        }
    }
}
