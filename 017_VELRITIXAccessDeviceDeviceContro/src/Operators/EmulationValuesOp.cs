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
                foreach (string emulation in emulToRemove)
                {
                    // Matching is exact and case-sensitive against the upper-case names, and
                    // only the first occurrence of each is dropped.
                    if (EmulationValues.Contains(emulation.ToUpper()))
                    {
                        int pos = EmulationValues.IndexOf(emulation.ToUpper());
                        EmulationValues.RemoveAt(pos);
                        if (Index != null && pos < Index.Count)
                        {
                            Index.RemoveAt(pos);
                        }
                    }
                }

                // Index is taken from SubList with the entry at each removed name's position
                // dropped as well, so it lines up with the returned names.
                result = new RequestResult(EmulationValues);
                result.Index = Index;
            }
            // Null when the device returned no string list.
            return result;
        }
    }
}
