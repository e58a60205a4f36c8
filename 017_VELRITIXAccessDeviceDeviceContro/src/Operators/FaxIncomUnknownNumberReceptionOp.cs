
/*
 * Integer operator for property 6231 whose values map through Reject1Permit2Enum.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FaxIncomUnknownNumberReceptionOp : TemplateIntOp
	{
		public FaxIncomUnknownNumberReceptionOp()
			: base(6231, "kmFaxIncomUnknownNumberReception", 4, typeof(Reject1Permit2Enum))
		{
		}
	}
}
