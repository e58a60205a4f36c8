/*
 * Exposes kmFaxDispatchRecodePrintEnable through TemplateIntOp, passing its MIB object name, 4 and
 * the FaxTti value type.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Service;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FaxTtiOp : TemplateIntOp
	{
		public FaxTtiOp() : base(ID.kmFaxDispatchRecodePrintEnable, MibObjectNames.kmFaxDispatchRecodePrintEnable, 4, typeof(FaxTti))
		{
		}
	}
}
