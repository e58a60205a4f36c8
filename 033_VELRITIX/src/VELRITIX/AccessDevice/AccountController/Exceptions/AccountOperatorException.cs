/*
 * An account controller exception that can also carry an operator name along with the message and
 * status info.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.AccountController.Exceptions;

public class AccountOperatorException : AccountControllerException
{
    private string operatorName;

    /// <summary>
    /// OperatorName stays null with this overload.
    /// </summary>
    public AccountOperatorException(string message, OperationStatusInfo statusInfo)
        : base(message, statusInfo)
    {
    }

    public AccountOperatorException(string message, string operatorName, OperationStatusInfo statusInfo)
        : base(message, statusInfo)
    {
        this.operatorName = operatorName;
    }

    /// <summary>
    /// Can be set after construction, so a catch block may fill in or change the name.
    /// </summary>
    public string OperatorName
    {
        get => operatorName;
        set => operatorName = value;
    }
}
