/*
 * Integer setting whose allowed labels come from the device. They are fetched with
 * getSupportedParams(2104417) and loaded as the values table on every get and set, so the table
 * follows the current device.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFileSetFileSeparationOp : TemplateIntOp
    {
        private Dictionary<int, string> valuesDic = new Dictionary<int, string>();

        public StoringSentDocFileSetFileSeparationOp()
            : base(0x1a79, "kmStoreSendingOriginalImageFileSeparation", 0)
        {
            valuesDic.Clear();
        }

        public override RequestResult GetProperty(object idparam)
        {
            setValuesTable(getSupportedParams(2104417));
            return base.GetProperty(idparam);
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            valuesDic = getSupportedParams(2104417);
            setValuesTable(valuesDic);
            // If the given label is not supported, Each page and Each specified page are swapped
            // for each other. Other unsupported labels pass on unchanged, and a null value throws
            // at ToString.
            if (!valuesDic.ContainsValue(value.ToString()))
            {
                switch (value.ToString())
                {
                    case "Each page":
                        value = "Each specified page";
                        break;

                    case "Each specified page":
                        value = "Each page";
                        break;

                    default:
                        break;
                }
            }
            return base.SetProperty(idparam, value);
        }
    }
}
