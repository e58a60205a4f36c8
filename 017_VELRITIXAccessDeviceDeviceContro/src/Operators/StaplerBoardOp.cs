/*
 * Reports whether a stapler board is present as "Yes" or "No". It reads the same kcprtStapler key
 * and index as StaplerOp but under a separate feature, with AllowSet false. It reduces the base
 * template's value array to one answer.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    class StaplerBoardOp : TemplateIntArrayOp
    {
        public enum StaplerValues
        {
            StaplerOn = 3,
            StaplerOff = 4,
            NotPresent = 5
        }
        public StaplerBoardOp()
            : base(
                     FeatureID.STAPLER_BOARD_ATTACHED,
                     "kcprtStapler",
                     OperatorConstant.INDEX_PRINTER_STAPLER,
                     typeof(StaplerValues))
        {
            this.AllowSet = false;
        }

        public override RequestResult GetProperty(object idparam)
        {
            RequestResult res = base.GetProperty(idparam);
            StaplerValues resultVal = StaplerValues.NotPresent;
            string strResult = null;

            if (!res.isError())
            {
                for (int i = 0; i < res.VectorValue.Count; i++)
                {
                    if (res.VectorValue[i] != null)
                    {
                        // Enum.Parse accepts a member name or a numeric string, so each non-null
                        // entry must be in one of those forms.
                        StaplerValues tmp = (StaplerValues)Enum.Parse(typeof(StaplerValues), res.VectorValue[i].ToString());
                        // Keeps the smallest value seen, starting from NotPresent (5). For
                        // example, [NotPresent, StaplerOff] gives StaplerOff (4) and so "Yes". An
                        // empty array, or one with only NotPresent or null entries, gives "No".
                        if (resultVal > tmp)
                        {
                            resultVal = tmp;
                        }
                    }
                }

                strResult = (resultVal == StaplerValues.NotPresent) ? "No" : "Yes";
            }

            // When the base result is an error, strResult stays null, so the returned result wraps
            // null instead of passing on the error.
            return new RequestResult(strResult);
        }
    }
}
