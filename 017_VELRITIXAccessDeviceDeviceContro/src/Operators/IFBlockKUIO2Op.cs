/*
 * Specialises IFBlockOp with property 5069 and interface type 3, which is the KUIO2 value in
 * IFBlockOp.IFTypes.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// KUIO2 インターフェイス制御
    /// </summary>
    public class IFBlockKUIO2Op : IFBlockOp
    {
        private static readonly int propertyId = 5069;
        private static readonly int interfaceType = 3;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IFBlockKUIO2Op()
            : base(IFBlockKUIO2Op.propertyId, IFBlockKUIO2Op.interfaceType)
        {
        }
    }
}
