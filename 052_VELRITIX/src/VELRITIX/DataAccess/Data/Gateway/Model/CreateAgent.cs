/*
 * Holds the values for a new agent before insertion. CreateAgentParameters maps each property to
 * an InsertAgent placeholder and turns both enum modes into ints on the way.
 */
using VELRITIX.Utility.DomainModel.Gateway;

namespace VELRITIX.DataAccess.Data.Gateway.Model
{
    public class CreateAgent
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
