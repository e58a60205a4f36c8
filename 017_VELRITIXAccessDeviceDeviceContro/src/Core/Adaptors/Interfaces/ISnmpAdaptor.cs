/*
 * Declares the SNMP requests a caller sends to an SnmpTarget: GET for one or several OIDs, GETNEXT
 * and SET. Each returns an SnmpData with the reply, and Close ends the adaptor's use.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Security;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces
{
    /// <summary>
    /// SNMP包,相应的数据封装到SnmpTarget的子类中
    /// </summary>
    public interface ISnmpAdaptor
    {
        // SNMP 请求
        VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpData SendGet(SnmpTarget target, string oid);
        VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpData SendGet(SnmpTarget target, string[] oidlist);
        VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpData SendGetNext(SnmpTarget target, string oid);
        /// <summary>
        /// SET carries the SnmpValue to write at the OID.
        /// </summary>
        VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpData SendSet(SnmpTarget target, string oid, SnmpValue value);
        void Close();
    }
}
