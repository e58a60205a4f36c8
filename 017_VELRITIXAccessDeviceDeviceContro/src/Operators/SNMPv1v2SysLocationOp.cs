/*
 * Keeps all of SysLocationOp's behaviour and changes only the property ID, which is set to 0x27A1
 * after the base constructor runs.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// 装置設置場所（SNMP v1/v2）
    /// </summary>
    public class SNMPv1v2SysLocationOp : SysLocationOp
    {
        /// <summary>
        /// コンストラクター。
        /// </summary>
        public SNMPv1v2SysLocationOp()
        {
            propID = 0x27A1;
        }
    }
}
