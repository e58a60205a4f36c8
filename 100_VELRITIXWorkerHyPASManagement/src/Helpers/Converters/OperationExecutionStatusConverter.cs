/*
 * Maps the device's Result values to the worker's OperationExecutionStatus. Only SUCCESS and NA
 * count as success, and the default constructor asks for an exception when a lookup finds no
 * entry.
 */
using VELRITIX.AccessDevice.HyPASController.Models;

using OBROVIK.Utility.Common.Common;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.HyPASManagement.Helpers.Converters
{
    internal sealed class OperationExecutionStatusConverter : BaseMapConverter<Result, OperationExecutionStatus>
    {
        /// <summary>
        /// Uses SUCCESS/SUCCEEDED as the default pair and passes true for throwExceptionIfNotFound.
        /// </summary>
        internal OperationExecutionStatusConverter() : this(Result.SUCCESS, OperationExecutionStatus.SUCCEEDED, true) {  }

        internal OperationExecutionStatusConverter(Result defaultKey, OperationExecutionStatus defaultValue, bool throwExceptionIfNotFound) : base(defaultKey, defaultValue, throwExceptionIfNotFound) { }

        protected override void Init()
        {
            Map.Clear();
            Map.Add(Result.SUCCESS, OperationExecutionStatus.SUCCEEDED);
            // A PENDING result counts as FAILED.
            Map.Add(Result.PENDING, OperationExecutionStatus.FAILED);
            Map.Add(Result.ERROR, OperationExecutionStatus.FAILED);
            // NA counts as SUCCEEDED.
            Map.Add(Result.NA, OperationExecutionStatus.SUCCEEDED);
        }
    }
}
