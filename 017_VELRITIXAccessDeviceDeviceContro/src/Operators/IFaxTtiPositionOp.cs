/*
 * Exposes kmIfaxOutgoDispatchRecodePrintPosition through TemplateIntOp, passing its MIB object
 * name, 0 and the IFaxTtiPosition value type.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Service;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class IFaxTtiPositionOp : TemplateIntOp
	{
		public IFaxTtiPositionOp() : base(ID.kmIfaxOutgoDispatchRecodePrintPosition, MibObjectNames.kmIfaxOutgoDispatchRecodePrintPosition, 0, typeof(IFaxTtiPosition))
		{
		}
	}
}
