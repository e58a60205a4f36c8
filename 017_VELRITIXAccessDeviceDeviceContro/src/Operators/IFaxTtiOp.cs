/*
 * Exposes kmIfaxOutgoDispatchRecodePrintEnable through TemplateIntOp, passing its MIB object name,
 * 0 and the IFaxTti value type.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Service;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class IFaxTtiOp : TemplateIntOp
	{
		public IFaxTtiOp() : base(ID.kmIfaxOutgoDispatchRecodePrintEnable, MibObjectNames.kmIfaxOutgoDispatchRecodePrintEnable, 0, typeof(IFaxTti))
		{
		}
	}
}
