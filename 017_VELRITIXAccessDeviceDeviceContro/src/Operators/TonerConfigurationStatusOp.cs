/*
 * Reads the kcprtMarkerSuppliesConfiguration value but returns only the integer at index 0 of vh,
 * whereas TonerActiveInformationOp returns the whole list.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services;
using System.Threading.Tasks;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class TonerConfigurationStatusOp : TemplateOp
    {
        public TonerConfigurationStatusOp() : base((int)OID.TonerConfigurationStatus, "kcprtMarkerSuppliesConfiguration", 0)
        {
        }

        protected override Task<RequestResult> toRequestResultAsync(bool isSetOperation)
        {
            return Task.FromResult(new RequestResult(this.vh.getIntAt(0)));
        }
    }
}
