/*
 * Specialises IFBlockOp with property 5066 and interface type 10, which is the USBHost value of
 * IFBlockOp.IFTypes.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /**
	 * USBホストインターフェース状態制御
	 */
    public class IFBlockUsbHostOp : IFBlockOp
    {
        private static readonly int propertyId = 5066;
        private static readonly int interfaceType = 10;

        /**
		 * コンストラクタ
		 */
        public IFBlockUsbHostOp()
            : base(IFBlockUsbHostOp.propertyId, IFBlockUsbHostOp.interfaceType)
        {
        }
    }
}
