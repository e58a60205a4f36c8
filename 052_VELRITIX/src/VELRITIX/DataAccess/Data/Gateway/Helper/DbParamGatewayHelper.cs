/*
 * Builds the parameter sets for the gateway queries through the IDbController the caller passes
 * in. Each parameter is named like a placeholder in GatewayQueries without the @ prefix. The
 * caller then runs the matching query text with the returned set.
 */
using VELRITIX.DataAccess.Data.Gateway.Model;
using OBROVIK.DataAccess.DbController.Controller;
using System.Collections.Generic;
using System.Data;

namespace VELRITIX.DataAccess.Data.Gateway.Helper
{
    public class DbParamGatewayHelper
    {
        internal static IDbDataParameter[] CreateAgentIdParameters(IDbController dbController, string agentId)
        {
            return new[]
            {
                dbController.CreateParameter("agentId", agentId)
            };
        }

        /// <summary>
        /// Supplies all ten placeholders of InsertAgent. Both enums are cast to int, so their
        /// numeric values are what get stored in connection_mode and device_registration_mode.
        /// </summary>
        internal static List<IDbDataParameter> CreateAgentParameters(IDbController dbController, CreateAgent objCreateAgent)
        {
            return new List<IDbDataParameter>()
            {
               dbController.CreateParameter("agentId", objCreateAgent.AgentId),
               dbController.CreateParameter("deviceRestURL", objCreateAgent.DeviceRestURL),
               dbController.CreateParameter("userName", objCreateAgent.UserName),
               dbController.CreateParameter("password", objCreateAgent.Password),
               dbController.CreateParameter("accessCode", objCreateAgent.AccessCode),
               dbController.CreateParameter("description", objCreateAgent.Description),
               dbController.CreateParameter("connectionMode", (int)objCreateAgent.ConnectionMode),
               dbController.CreateParameter("deviceRegistrationMode", (int)objCreateAgent.DeviceRegistraionMode),
               dbController.CreateParameter("accessToken", objCreateAgent.AccessToken),
               dbController.CreateParameter("refreshToken", objCreateAgent.RefreshToken)
            };
        }


        /// <summary>
        /// Feeds UpdateAgentAccessToken, which applies this one token to every agent row.
        /// </summary>
        internal static IDbDataParameter[] CreateAccessTokenParameters(IDbController dbController, string accessToken)
        {
            return new[]
            {
               dbController.CreateParameter("accessToken", accessToken)
            };
        }

        internal static IDbDataParameter[] CreateDeviceIdParameters(IDbController dbController, string deviceId)
        {
            return new[]
            {
                dbController.CreateParameter("deviceId", deviceId)
            };
        }
    }
}
