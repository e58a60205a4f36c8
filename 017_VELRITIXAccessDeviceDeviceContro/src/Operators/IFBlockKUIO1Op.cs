/*
 * Specialises IFBlockOp with property 5068 and interface type 2, which is the KUIO1 value in
 * IFBlockOp.IFTypes.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// KUIO1 インターフェイス制御
    /// </summary>
    public class IFBlockKUIO1Op : IFBlockOp
    {
        private static readonly int propertyId = 5068;
        private static readonly int interfaceType = 2;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IFBlockKUIO1Op()
            : base(IFBlockKUIO1Op.propertyId, IFBlockKUIO1Op.interfaceType)
        {
        }
    }
}
