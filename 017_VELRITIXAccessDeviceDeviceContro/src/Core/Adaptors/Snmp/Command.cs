/*
 * Lists the three SNMP request kinds: GET, GETNEXT and SET.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp
{
    /// <summary>
    /// 何种指令
    /// </summary>
    internal enum Command
    {
        GET,
        GETNEXT,
        SET,
    }
}
