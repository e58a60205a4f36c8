/*
 * An exception type visible only inside its own assembly that forwards a message and status info
 * to the shared account controller exception base.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace AccountControllerLegacy;

internal class LegacyAccountControllerException : VELRITIX.AccessDevice.AccountController.Exceptions.AccountControllerException
{
    /// <summary>
    /// Sets neither a message nor StatusInfo.
    /// </summary>
    public LegacyAccountControllerException()
    {
    }

    public LegacyAccountControllerException(string message, OperationStatusInfo statusInfo)
        : base(message, statusInfo)
    {
    }
}
