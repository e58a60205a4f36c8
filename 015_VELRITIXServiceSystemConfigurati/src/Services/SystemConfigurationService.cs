/*
 * Keeps the SNMP trap settings as one stored value under "snmpTrapSettings". The getter falls back
 * to community "public" with AutoStart off when nothing is stored. The setter writes the given
 * object as it is.
 */
using VELRITIX.Service.SystemConfiguration.Services.Abstract;
using VELRITIX.Utility.DomainModel.SnmpTrap;
using OBROVIK.DataAccess.Data.Abstract;
namespace VELRITIX.Service.SystemConfiguration.Services
{
    public class SystemConfigurationService : ISystemConfigurationService
    {
        #region Init

        readonly ISystemConfigurationDataAccess _dataAccess;

        public SystemConfigurationService(ISystemConfigurationDataAccess dataAccess)
        {
            _dataAccess = dataAccess;
        }

        #endregion

        public SnmpTrapSettings GetSnmpTrapSettings()
        {
            var settings = _dataAccess.GetValue<SnmpTrapSettings>("snmpTrapSettings");

            // The defaults are only returned, never saved, so each call builds a new object until
            // SetSnmpTrapSettings stores one.
            if (settings == null)
            {
                settings = new SnmpTrapSettings();
                settings.Comunity = "public";
                settings.AutoStart = false;
            }

            return settings;
        }

        public void SetSnmpTrapSettings(SnmpTrapSettings settings)
        {
            _dataAccess.SetValue("snmpTrapSettings", settings);
        }
    }
}
