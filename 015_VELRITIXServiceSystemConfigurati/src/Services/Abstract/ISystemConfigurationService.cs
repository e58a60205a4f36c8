/*
 * Declares a paired setter and getter for SNMP trap settings, exchanged as one SnmpTrapSettings
 * object.
 */
using VELRITIX.Utility.DomainModel.SnmpTrap;

namespace VELRITIX.Service.SystemConfiguration.Services.Abstract
{
    public interface ISystemConfigurationService
    {  
        void SetSnmpTrapSettings(SnmpTrapSettings settings);

        SnmpTrapSettings GetSnmpTrapSettings();
    }
}
