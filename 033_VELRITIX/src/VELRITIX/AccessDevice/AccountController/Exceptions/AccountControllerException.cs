/*
 * Base exception for the account controller types. It pairs the exception message with an
 * OperationStatusInfo that callers can read or replace.
 */
using System;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.AccountController.Exceptions;

public class AccountControllerException : Exception
{
    private OperationStatusInfo statusInfo;
    /// <summary>
    /// Sets no message or status, so StatusInfo keeps the field's default value.
    /// </summary>
    public AccountControllerException()
    {
    }

    public AccountControllerException(string message, OperationStatusInfo statusInfo)
        : base(message)
    {
        StatusInfo = statusInfo;
    }

    public OperationStatusInfo StatusInfo
    {
        get => statusInfo;
        set => statusInfo = value;
    }
}
