/*
 * Specialises IFBlockOp with property 5067 and interface type 1, which is the USBDevice value of
 * IFBlockOp.IFTypes.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /**
	 * USBデバイスインターフェース状態制御
	 */
    public class IFBlockUsbDeviceOp : IFBlockOp
    {
        private static readonly int propertyId = 5067;
        private static readonly int interfaceType = 1;

        /**
		 * コンストラクタ
		 */
        public IFBlockUsbDeviceOp()
            : base(IFBlockUsbDeviceOp.propertyId, IFBlockUsbDeviceOp.interfaceType)
        {
        }
    }
}
