/*
 * Gateway modes with explicit values: Manage is 1 and Monitor is 2.
 */
namespace NetGW.Service.Gateway.Service.Abstract
{
    internal enum GwMode
    {
        Manage = 1,
        Monitor = 2,
    }
}
