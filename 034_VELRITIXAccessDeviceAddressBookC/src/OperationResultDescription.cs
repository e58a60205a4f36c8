/*
 * Records the outcome of one item operation, identified either by id and name or by an arbitrary
 * parameter object. SetException marks any failure as an Error result. It takes the message and
 * status from an AddressBookControllerException when given one, and otherwise falls back to
 * "UnknownError" and Failed.
 */
using System;
using VELRITIX.AccessDevice.AddressBookController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.AddressBookController
{
    public class OperationResultDescription
    {
        public OperationResultDescription(int id, string name, OperationResult result)
        {
            Id = id;
            Name = name;
            Result = result;
        }

        public OperationResultDescription(int id, string name, OperationResult result, string message)
        {
            Id = id;
            Name = name;
            Result = result;
            Message = message;
        }

        public OperationResultDescription(int id, OperationResult result, string message)
        {
            Id = id;
            Result = result;
            Message = message;
        }

        /// <summary>
        /// Id stays 0 and Name stays null here, so a SubOperation built from this result carries
        /// those defaults.
        /// </summary>
        public OperationResultDescription(object param, OperationResult result)
        {
            Param = param;
            Result = result;
        }

        public void SetException(Exception e)
        {
            Result = OperationResult.Error;
            Exception = e;
            var typedE = e as AddressBookControllerException;
            Message = typedE?.Message ?? "UnknownError";
            Status = typedE?.StatusInfo??OperationStatusInfo.Failed;
        }
        
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Only SetException or the setter assigns Status. A result that never failed keeps the
        /// enum's default value.
        /// </summary>
        public OperationStatusInfo Status { get; set; }
        public OperationResult Result { get; set; }
        public string Message { get; set; }
        public object Param { get; set; }
        public Exception Exception { get; set; }
    }
}
