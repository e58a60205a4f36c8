/*
 * Declares the contract for creating optional-function tasks on sets of devices and for looking up
 * optional functions, activation information and supported function types by device identifiers.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.Device.OptionalFunctions;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using OBROVIK.Utility.DomainModel.Service;

namespace VELRITIX.Service.OptionalFunctions.Service.Abstract
{
    public interface IOptionalFunctionsService
    {
        /// <summary>
        /// Unlike the shorter overload below, this one also takes a task name, a JSON parameter
        /// string and a persistence flag, and both return the task result as an int.
        /// </summary>
        Task<int> CreateTask(IEnumerable<string> deviceIds,
            OperationType operationType,
            string createdBy,
            string taskName,
            string jsonParams,
            bool isPersistent);

        Task<int> CreateTaskAsync(IEnumerable<string> deviceIds,
            OperationType operationType,
            string createdBy);
        
        IEnumerable<OptionalFunction> GetOptionalFunctions(IEnumerable<string> deviceIds);
        
        
        /// <summary>
        /// Unlike the overload above, this returns a string-keyed dictionary limited to a single
        /// function type, not a flat sequence.
        /// </summary>
        Dictionary<string, OptionalFunction> GetOptionalFunctions(IEnumerable<string> deviceIds, 
            OptionalFunctionType type);

        IEnumerable<ActivationInfo> GetActivationInfo(IEnumerable<string> deviceIds, 
            IEnumerable<OptionalFunctionType> applicationIds);
        
        IEnumerable<OptionalFunctionType> GetSupportedOptionalFunctions(IEnumerable<string> deviceIds);
        
        IEnumerable<OptionalFunctionType> GetSupportedOptionalFunctions(string deviceId);
    }
}
