/*
 * Carries the outcome of address-book operations: OperationResultDescription records one
 * operation's id, name, result, status, message, payload and exception, and
 * GroupOperationResultDescription gathers such records under one OperationType. A caller builds a
 * record with the constructor that matches the data it has. On failure it passes the caught
 * exception to SetException, which forces the result to Error and derives the message and status
 * from that exception.
 */
using VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions;
using Microsoft.Extensions.Logging.Abstractions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.AddressBookIndividualController
{
    #region Result Classes

    /// <summary>
    /// Each constructor sets only the values it takes; the rest keep their defaults (null, 0, or
    /// the enum's zero value). Status therefore keeps its zero value unless it is assigned directly
    /// or through SetException.
    /// </summary>
    public class OperationResultDescription
    {
        private int _id;
        private string _name;
        private OperationStatusInfo _status;
        private OperationResult _result;
        private string _message;
        private object _param;
        private Exception _exception;

        // Some constructors
        public OperationResultDescription(int id, string name, OperationResult result)
        {
            this.Id = id;
            this.Name = name;
            this.Result = result;
        }

        // Some constructors
        public OperationResultDescription(int id, string name, OperationResult result, string message)
        {
            this.Id = id;
            this.Name = name;
            this.Result = result;
            this.Message = message;
        }

        // Some constructors
        public OperationResultDescription(int id, OperationResult result, string message)
        {
            this.Id = id;
            this.Result = result;
            this.Message = message;
        }

        // Some constructors
        public OperationResultDescription(object param, OperationResult result)
        {
            this.Param = param;
            this.Result = result;
        }

        /// <summary>
        /// Overwrites whatever a constructor set for Result, Message and Status. Only an
        /// IndvAddressBookControllerException supplies its own Message and StatusInfo. Any other
        /// exception type, for example an IOException, gives Message "UnknownError" and Status
        /// ERR_UNKNOWN, although the original exception is still kept in Exception.
        /// </summary>
        public void SetException(Exception e)
        {
            // Exception override everything
            this.Result = OperationResult.Error;
            this.Exception = e;

            IndvAddressBookControllerException me = e as IndvAddressBookControllerException;
            this.Message = me?.Message ?? "UnknownError";
            this.Status = (me != null) ? me.StatusInfo : OperationStatusInfo.ERR_UNKNOWN;
        }

        // Properties
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public OperationStatusInfo Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public OperationResult Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public object Param
        {
            get { return _param; }
            set { _param = value; }
        }

        public Exception Exception
        {
            get { return _exception; }
            set { _exception = value; }
        }
    }

    /// <summary>
    /// The parameterless constructor leaves OperationType at its default. The other two
    /// constructors set it, and the second one also seeds the list with a single result.
    /// </summary>
    public class GroupOperationResultDescription
    {
        public GroupOperationResultDescription()
        {
        }

        private List<OperationResultDescription> _list = new List<OperationResultDescription>();
        private OperationType _type;

        // Some constructors
        public GroupOperationResultDescription(OperationType type)
        {
            this._type = type;
        }

        // Some constructors
        public GroupOperationResultDescription(OperationType type, OperationResultDescription result)
        {
            this._type = type;
            _list.Add(result);
        }

        // Properties
        public List<OperationResultDescription> Results
        {
            // The setter stores the given list reference as it is. Later changes made through that
            // reference are visible here, and the list that was held before is no longer reachable
            // through Results.
            get { return _list; }
            set { _list = value; }
        }

        public OperationType OperationType
        {
            get { return _type; }
            set { _type = value; }
        }
    }

    #endregion data
}
