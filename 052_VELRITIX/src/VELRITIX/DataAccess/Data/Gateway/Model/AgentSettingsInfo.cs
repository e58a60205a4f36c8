/*
 * Carries one agent as read back by SelectAllAgents, with one property per selected column. User
 * name, password and description arrive as empty strings rather than null because the query
 * applies ISNULL to them.
 */
using VELRITIX.Utility.DomainModel.Gateway;

namespace VELRITIX.DataAccess.Data.Gateway.Model
{
    public class AgentSettingsInfo
    {
        public string AgentId { get; set; }

        public string DeviceRestURL { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string Description { get; set; }

        public string AccessCode { get; set; }

        public ConnectionMode ConnectionMode { get; set; }

        public DeviceRegistrationMode DeviceRegistraionMode { get; set; }

        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }
    }
}
