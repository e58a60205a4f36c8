/*
 * Reads the kcprtMarkerSuppliesActivity value and returns the whole IntegerList of vh as the
 * result; unlike the counter operators, AllowSet is left unchanged.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services;
using System.Threading.Tasks;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class TonerActiveInformationOp : TemplateOp
    {
        public TonerActiveInformationOp() : base((int)OID.TonerActiveInformation, "kcprtMarkerSuppliesActivity", 0)
        {
        }

        protected override Task<RequestResult> toRequestResultAsync(bool isSetOperation)
        {
            return Task.FromResult(new RequestResult(this.vh.IntegerList));
        }
    }
}
