/*
 * Adds no behaviour of its own: it passes property ID 0x27A2, key kmsvSNMPcompatibility, network
 * index 1 and the On2Off1Enum type to TemplateIntOp.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class SNMPv1v2HPCompatiblityOp : TemplateIntOp
    {
		/// <summary>
		/// ネットワーク添字
		/// </summary>
		private const int kmNetworkIndex = 1;

        /// <summary>
        /// コンストラクター。
        /// </summary>
        public SNMPv1v2HPCompatiblityOp() : base(0x27A2, "kmsvSNMPcompatibility", 1, typeof(On2Off1Enum))
        {
        }
    }
}
