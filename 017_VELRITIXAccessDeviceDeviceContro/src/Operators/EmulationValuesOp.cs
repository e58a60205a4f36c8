using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.DomainModel;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Lists the printer's interpreter descriptions without the PCLXL, PJL and PRESCRIBE entries.
    /// </summary>
    public class EmulationValuesOp : TemplateOp
    {
        private string[] emulToRemove = { "PCLXL", "PJL", "PRESCRIBE" };

        public EmulationValuesOp()
            : base(5600, "prtInterpreterDescription", 1)
        {
        }

        protected override RequestResult toRequestResult(bool isSetOperation)
        {
            RequestResult result = null;
            ArrayList Index = this.vh.SubList;
            ArrayList EmulationValues = this.vh.StringList;
            if (EmulationValues != null)
            {
                foreach (string obj in emulToRemove)
                {
                    // Matching is exact and case-sensitive against the upper-case names, and
                    // Remove drops only the first occurrence of each.
                    if (EmulationValues.Contains(obj.ToUpper()))
                    {
                        EmulationValues.Remove(obj.ToUpper());
                    }
                }

                // Index is taken from SubList unchanged, so after removals it may no longer line
                // up one-to-one with the returned names.
                result = new RequestResult(EmulationValues);
                result.Index = Index;
            }
            // Null when the device returned no string list.
            return result;
        }
    }
}
