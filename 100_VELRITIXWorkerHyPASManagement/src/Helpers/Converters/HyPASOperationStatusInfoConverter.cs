/*
 * Translates device-side Reason codes into the task manager's OperationStatusInfo values through a
 * fixed lookup table that Init fills, pairing each Reason with the OperationStatusInfo member of
 * the same name. The parameterless constructor sets NONE_ERROR as the default key and value and
 * turns off exceptions for lookups that find nothing.
 */
using VELRITIX.AccessDevice.HyPASController.Models;
using OBROVIK.Utility.Common.Common;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Worker.HyPASManagement.Helpers.Converters
{
    internal sealed class HyPASOperationStatusInfoConverter: BaseMapConverter<Reason, OperationStatusInfo>
    {
        /// <summary>
        /// Uses NONE_ERROR as both the default key and the default value, and passes false for
        /// throwExceptionIfNotFound.
        /// </summary>
        internal HyPASOperationStatusInfoConverter() : this(Reason.NONE_ERROR, OperationStatusInfo.NONE_ERROR, false) {  }

        internal HyPASOperationStatusInfoConverter(Reason defaultKey, OperationStatusInfo defaultValue, bool throwExceptionIfNotFound) : base(defaultKey, defaultValue, throwExceptionIfNotFound) {}

        protected override void Init()
        {
            // Clearing first means each call to Init rebuilds the table from only the entries
            // below.
            Map.Clear();
            // Each entry maps one Reason to the OperationStatusInfo of the same name, so a Reason
            // that is left out here has no entry in the table.
            Map.Add(Reason.NONE_ERROR, OperationStatusInfo.NONE_ERROR);
            Map.Add(Reason.HYPAS_BUSY, OperationStatusInfo.HYPAS_BUSY);
            Map.Add(Reason.HYPAS_NOT_INSTALLED, OperationStatusInfo.HYPAS_NOT_INSTALLED);
            Map.Add(Reason.HYPAS_VERSION_MISSMATCH, OperationStatusInfo.HYPAS_VERSION_MISSMATCH);
            Map.Add(Reason.HYPAS_UNEXPECTED_ERROR, OperationStatusInfo.HYPAS_UNEXPECTED_ERROR);
            Map.Add(Reason.APPTABLE_TABLE_FULL, OperationStatusInfo.APPTABLE_TABLE_FULL);
            Map.Add(Reason.ACTIVATION_TABLE_FULL, OperationStatusInfo.ACTIVATION_TABLE_FULL);
            Map.Add(Reason.LICENSE_TABLE_FULL, OperationStatusInfo.LICENSE_TABLE_FULL);
            Map.Add(Reason.APPLICATION_ALREADY_INSTALLED, OperationStatusInfo.APPLICATION_ALREADY_INSTALLED);
            Map.Add(Reason.APPLICATION_ALREADY_UPGRADED, OperationStatusInfo.APPLICATION_ALREADY_UPGRADED);
            Map.Add(Reason.APP_NOT_INSTALLED, OperationStatusInfo.APP_NOT_INSTALLED);
            Map.Add(Reason.APP_DEPENDENCY, OperationStatusInfo.APP_DEPENDENCY);
            Map.Add(Reason.APP_NOT_UPGRADABLE, OperationStatusInfo.APP_NOT_UPGRADABLE);
            Map.Add(Reason.APP_EXPIRED, OperationStatusInfo.APP_EXPIRED);
            Map.Add(Reason.APP_NOT_ACTIVATED, OperationStatusInfo.APP_NOT_ACTIVATED);
            Map.Add(Reason.APP_ALREADY_ACTIVATED, OperationStatusInfo.APP_ALREADY_ACTIVATED);
            Map.Add(Reason.APP_ALREADY_DEACTIVED, OperationStatusInfo.APP_ALREADY_DEACTIVED);
            Map.Add(Reason.LICENSE_NOT_EXIST, OperationStatusInfo.LICENSE_NOT_EXIST);
            Map.Add(Reason.LICENSE_ALREADY_INSTALLED, OperationStatusInfo.LICENSE_ALREADY_INSTALLED);
            Map.Add(Reason.LICENSE_CANNOT_BE_REMOVED, OperationStatusInfo.LICENSE_CANNOT_BE_REMOVED);
        }
    }
}
