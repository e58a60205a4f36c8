/*
 * Checks a ConnectionModel's proxy settings and reports the outcome as a Reasons value.
 */
using NetGW.Utility.DomainModel.GWSetup;
using NetGW.Utility.DomainModel.GWSetup.Enum;

namespace NetGW.Service.Gateway.Service.Abstract
{
    public interface IGatewayProxyService
    {
        Reasons ValidateProxyModel(ConnectionModel connection);
    }
}
