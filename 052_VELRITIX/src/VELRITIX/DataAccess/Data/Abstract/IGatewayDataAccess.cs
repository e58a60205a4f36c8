using System.Collections.Generic;
using VELRITIX.DataAccess.Data.DeviceRegistration.Models;
using VELRITIX.DataAccess.Data.Gateway.Model;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.Gateway;
using DeviceConsumables = VELRITIX.Utility.DomainModel.Device.DeviceConsumables;
using VELRITIX.Utility.DomainModel.HyPASApplications;

namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Methods with device for default GW environment
    /// </summary>
    public interface IGatewayDataAccess
    {
        /// <summary>
        /// Get agent settings info from database 
        /// </summary>
        /// <returns>Instance of <see cref="AgentSettingsInfo">AgentSettingsInfo</see>></returns>
        AgentSettingsInfo GetAgentSettings();

        /// <summary>
        /// Create agent info for database
        /// </summary>
        /// <returns>Status code of query</returns>
        /// <arg name="request">Request to get agent info</arg>
        int CreateAgent(CreateAgent request);

        /// <summary>
        /// Delete agent info for database
        /// </summary>
        /// <returns>Info if delete were successful</returns>
        bool DeleteAgent(string agentId);

        /// <summary>
        /// Update access token in database
        /// </summary>
        /// <returns>Status code of query</returns>
        /// <arg name="accessToken">Request to get agent info</arg>
        int UpdateAccessToken(string accessToken);
                
        /// <summary>
        /// Update OBROVIK registration status for default gateway
        /// </summary>
        /// <returns>Status code of query</returns>
        int UpdateDeviceRegistrationStatus();

        /// <summary>
        /// Get ids of OBROVIK registered devices for default gateway
        /// </summary>
        /// <returns>Collection devices ids</returns>
        List<string> GetOBROVIKRegisteredDevices();

        /// <summary>
        /// Get device registration model
        /// </summary>
        /// <param name="deviceId">device id</param>
        /// <returns>Device registration model</returns>
        DeviceRegistrationModel GetDeviceRegistrationInfo(string deviceId);
        
        /// <summary>
        /// Get device settings for GW adapter
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <returns>Device settings</returns>
        DeviceAdaptorParams GetDeviceAdaptorParams(string deviceId);

        /// <summary>
        /// Get device latest consumables
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <returns>Device settings</returns>
        DeviceConsumables GetCurrentDeviceConsumables(string deviceId);

        /// <summary>
        /// Get device adapted counters
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <returns>Counters</returns>
        DeviceCounters GetDeviceCounters(string deviceId);

        /// <summary>
        /// Get current device alerts
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <returns>Device's alerts</returns>
        IEnumerable<CurrentDeviceAlert> GetCurrentDeviceAlerts(string deviceId);

        /// <summary>
        /// Update OBROVIK registration status for default gateway
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <returns>Status code of query</returns>
        int UpdateSpecificDeviceRegistrationStatus(string deviceId);

        /// <summary>
        /// Gets the latest optional functions information the device's data store
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <returns>Optional functions information object</returns>
        List<OptionalFunction> GetOptionalFunctions(string deviceId);

        /// <summary>
        /// Gets the latest device option unit objects from the device's data store
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <returns>List of device option units</returns>
        List<DeviceOptionUnit> GetDeviceOptionUnit(string deviceId);

        /// <summary>
        /// Gets the latest HyPAS application objects from the device's data store
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <returns>List of device HyPAS applications</returns>
        List<HyPASApplication> GetHyPASApplications(string deviceId);
    }
}
