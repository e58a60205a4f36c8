/*
 * Exposes kmFaxDispatchRecodePrintPosition through TemplateIntOp, passing its MIB object name, 4
 * and the FaxTtiPosition value type.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Service;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FaxTtiPositionOp : TemplateIntOp
	{
		public FaxTtiPositionOp() : base(ID.kmFaxDispatchRecodePrintPosition, MibObjectNames.kmFaxDispatchRecodePrintPosition, 4, typeof(FaxTtiPosition))
		{
		}
	}
}
