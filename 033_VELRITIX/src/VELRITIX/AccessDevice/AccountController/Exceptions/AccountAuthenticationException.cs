/*
 * An account controller exception subtype that forwards its message and status info unchanged, so
 * callers can catch it separately.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.AccountController.Exceptions;

public class AccountAuthenticationException : AccountControllerException
{
    public AccountAuthenticationException(string message, OperationStatusInfo statusInfo)
        : base(message, statusInfo)
    {
    }
}
