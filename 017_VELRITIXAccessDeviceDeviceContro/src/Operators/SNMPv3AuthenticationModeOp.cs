/*
 * Exposes property 0x27A9 as an integer setting under the key
 * kmGrowthModelAuthenticationCommunication at network index 1, typed by
 * SnmpV3AuthenticationModeEnable; TemplateIntOp supplies all the behaviour.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class SNMPv3AuthenticationModeOp : TemplateIntOp
    {
        /// <summary>
        /// ネットワーク添字
        /// </summary>
        private const int kmNetworkIndex = 1;

        /// <summary>
        /// コンストラクター。
        /// </summary>
        public SNMPv3AuthenticationModeOp() : base(0x27A9, "kmGrowthModelAuthenticationCommunication", 1, typeof(SnmpV3AuthenticationModeEnable))
        {
        }
    }
}
