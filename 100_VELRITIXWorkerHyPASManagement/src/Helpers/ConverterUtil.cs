/*
 * Holds two lazily created, shared converters that turn device-controller outcomes into worker
 * status values. One maps the Result enum to OperationExecutionStatus, and the other maps Reason
 * to OperationStatusInfo. Each converter fills its lookup table in an Init override. A default
 * from/to pair and a flag about throwing on unknown keys are passed to the BaseMapConverter
 * constructor. OperationResultBuilder reads both Value properties into its own static fields.
 */
using System;
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.Common.Common;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OperationStatusMapping;
using OperationExecutionStatus = OBROVIK.Worker.Base.Models.OperationExecutionStatus;

namespace VELRITIX.Worker.HyPASManagement.Helpers
{
    public static class ConverterUtil
    {
        /// <summary>
        /// With isThreadSafe true, concurrent first reads of Value create only one converter
        /// instance.
        /// </summary>
        internal static Lazy<ResultToStatusConverter> ResultConverter = new Lazy<ResultToStatusConverter>(() => new ResultToStatusConverter(), isThreadSafe: true);
        internal static Lazy<ReasonToStatusConverter> ReasonConverter = new Lazy<ReasonToStatusConverter>(() => new ReasonToStatusConverter(), isThreadSafe: true);
    }
}

namespace OperationStatusMapping
{
    internal sealed class ResultToStatusConverter : BaseMapConverter<Result, OperationExecutionStatus>
    {
        /// <summary>
        /// The default pair is OK to Success, and unknown keys are set to throw.
        /// </summary>
        internal ResultToStatusConverter() : this(Result.OK, OperationExecutionStatus.Success, true) { }

        internal ResultToStatusConverter(Result fromValue, OperationExecutionStatus toValue, bool throwExceptionIfNotFound)
            : base(fromValue, toValue, throwExceptionIfNotFound) { }

        protected override void Init()
        {
            // Clearing first means that calling Init again rebuilds the table instead of adding to
            // it.
            Map.Clear();
            Map.Add(Result.OK, OperationExecutionStatus.Success);
            Map.Add(Result.Failed, OperationExecutionStatus.Failed);
            // NA counts as Failed while Unknown counts as Success. Only Failed and NA produce a
            // failed status.
            Map.Add(Result.NA, OperationExecutionStatus.Failed);
            Map.Add(Result.Unknown, OperationExecutionStatus.Success);
        }
    }

    internal sealed class ReasonToStatusConverter : BaseMapConverter<Reason, OperationStatusInfo>
    {
        /// <summary>
        /// The default pair is Null to Success, with throwExceptionIfNotFound false, so unmapped
        /// reasons are not set to throw.
        /// </summary>
        internal ReasonToStatusConverter() : this(Reason.Null, OperationStatusInfo.Success, false) { }

        internal ReasonToStatusConverter(Reason fromValue, OperationStatusInfo toValue, bool throwExceptionIfNotFound)
            : base(fromValue, toValue, throwExceptionIfNotFound) { }

        protected override void Init()
        {
            Map.Clear();
            // A Null reason means no error.
            Map.Add(Reason.Null, OperationStatusInfo.Success);
            Map.Add(Reason.AuthFail, OperationStatusInfo.AuthorizeFail);
            Map.Add(Reason.BackupFailed, OperationStatusInfo.BackupApplicationFailed);
            Map.Add(Reason.RestoreFailed, OperationStatusInfo.RestoreApplicationFailed);
            // A connection problem reported as a reason maps to AbConnectionProblem, as on the
            // exception path.
            Map.Add(Reason.AbConnectionProblem, OperationStatusInfo.AbConnectionProblem);
            // AbTimeout maps to Timeout, the same status Util.GetOperationStatusInfo gives for an
            // "ab_timeout" exception message.
            Map.Add(Reason.AbTimeout, OperationStatusInfo.Timeout);
            Map.Add(Reason.InstallFailed, OperationStatusInfo.InstallFailed);
            Map.Add(Reason.DownloadFailed, OperationStatusInfo.DownloadFailed);
            Map.Add(Reason.HypasResultUnknown, OperationStatusInfo.HypasResultUnknown);
            Map.Add(Reason.ActivateFailed, OperationStatusInfo.ActivateFailed);
            Map.Add(Reason.UnistallFailed, OperationStatusInfo.UnistallFailed);
            Map.Add(Reason.InUse, OperationStatusInfo.InUse);
            Map.Add(Reason.WaitInProgress, OperationStatusInfo.WaitInProgress);
            Map.Add(Reason.WaitDisableCanceled, OperationStatusInfo.WaitDisableCanceled);
            Map.Add(Reason.WaitActivateCanceled, OperationStatusInfo.WaitActivateCanceled);
            // The remaining reasons map one-to-one onto statuses with the same names.
            Map.Add(Reason.InvalidLicenseException, OperationStatusInfo.InvalidLicenseException);
            Map.Add(Reason.CommunicationError, OperationStatusInfo.CommunicationError);
            Map.Add(Reason.LicenseServerConnection, OperationStatusInfo.LicenseServerConnection);
            Map.Add(Reason.ApplicationInfoPackageVerificationFailed, OperationStatusInfo.ApplicationInfoPackageVerificationFailed);
            Map.Add(Reason.ApplicationInfoPackageNotValid, OperationStatusInfo.ApplicationInfoPackageNotValid);
        }
    }
}
