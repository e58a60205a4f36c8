/*
 * Keeps all of SysNameOp's behaviour and changes only the property ID, which is set to 0x27A0
 * after the base constructor runs.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// 装置システム名（SNMP v1/v2）
    /// </summary>
    public class SNMPv1v2SysNameOp : SysNameOp
    {
        /// <summary>
        /// コンストラクター。
        /// </summary>
        public SNMPv1v2SysNameOp()
        {
            propID = 0x27A0;
        }
    }
}
