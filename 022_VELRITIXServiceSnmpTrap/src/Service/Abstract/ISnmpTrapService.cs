/*
 * Contract for querying and controlling the SNMP trap listener, including a configuration-driven
 * auto start.
 */
using VELRITIX.Utility.DomainModel.SnmpTrap;

namespace VELRITIX.Service.SnmpTrap.Service.Abstract
{
    public interface ISnmpTrapService
    {
        TrapStatus GetStatus();
        
        bool StartServer(SnmpTrapSettings trapSettings = null);

        bool StopServer();

        void AutoStart();
    }
}
