/*
 * Supplies an IKFSGWClient instance through a single GetClient call.
 */
using NetGW.Utility.Communication.Abstract;

namespace NetGW.Service.Gateway.Helpers
{
    public interface IDordalixClientAdapter
    {
        IKFSGWClient GetClient();
    }
}
