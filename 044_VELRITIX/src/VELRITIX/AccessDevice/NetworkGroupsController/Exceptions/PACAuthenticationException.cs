/*
 * Sealed exception subtype that passes only an error code to its base, which looks up the message.
 */
using VELRITIX.AccessDevice.NetworkGroupsController.Assets;

namespace VELRITIX.AccessDevice.NetworkGroupsController.Exceptions
{
    public sealed class PACAuthenticationException : PACControllerException
    {
        public PACAuthenticationException(NetworkGroupErrorCode errorCode)
            : base(errorCode)
        {
            
        }
    }
}
