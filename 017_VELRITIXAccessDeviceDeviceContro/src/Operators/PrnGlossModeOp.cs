/*
 * Maps an integer gloss mode setting to the names Off and On, and accepts Low and High as aliases
 * on writes.
 */
using VELRITIX.AccessDevice.DeviceController.DomainModel;
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class PrnGlossModeOp : TemplateIntOp
    {
        public PrnGlossModeOp()
            : base(5081, "kcprtMarkerGlossMode", 1)
        {
            setSnmpIndex(1);

            Dictionary<int, string> valuesTable = new Dictionary<int, string>();
            valuesTable.Add(0, "Off");
            valuesTable.Add(1, "On");
            setValuesTable(valuesTable);
        }

         public override RequestResult SetProperty(Object idparam, Object value)
         {
             // Aliases are matched by the exact, case-sensitive text of value.ToString(); any
             // other value is passed to the base unchanged.
             if (value.ToString() == "Low")
             {
                 value = "Off";
             }
             else if (value.ToString() == "High")
             {
                 value = "On";
             }

             return base.SetProperty(idparam, value);
         }

    }
}
