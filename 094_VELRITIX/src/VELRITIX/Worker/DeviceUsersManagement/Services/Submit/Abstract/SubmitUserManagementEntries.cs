/*
 * Provides a template for submitting one kind of user-management entry to a device. Submit runs
 * fixed checks in order, first for an empty model and then for a supported feature, and then calls
 * the subclass's ExecuteOperation. Any exception from that call is turned into an error result
 * built by CreateErrorResult. Callers therefore receive either null when there is nothing to do,
 * or a MergeOperationResults. Subclasses supply the operation, the support check and the error
 * result, and can narrow what counts as empty.
 */
using System;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.UserController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.Submit.Abstract
{
    /// <summary>
    /// Represent class that allow to export and submit user management entries.
    /// </summary>
    public abstract class SubmitUserManagementEntries<T>
    {
        protected readonly Lazy<ILogger<SubmitUserManagementEntries<T>>> lazyLog = IoC.Instance().GetLazy<ILogger<SubmitUserManagementEntries<T>>>();

        /// <summary>
        /// Logger.
        /// </summary>
        protected ILogger<SubmitUserManagementEntries<T>> Logger => lazyLog.Value;

        /// <summary>
        /// Submit entries.
        /// </summary>
        /// <param name="model">Submit entries.</param>
        /// <param name="preference">Merge preferences.</param>
        /// <param name="needDelete">Used only for groups</param>
        /// <returns><c>MergeOperationResults</c>.</returns>
        public virtual MergeOperationResults Submit(T model, MergePreference preference, bool needDelete = false)
        {
            // An empty model yields null, not an error result, so callers can tell "nothing
            // submitted" apart from a failure.
            if (!IsNotEmptyModel(model))
            {
                return null;
            }

            // Checked before any device call; an unsupported model gets DeviceUnsupportedFeature
            // for its entries.
            if (!IsOperationSupported())
            {
                return CreateErrorResult(model, OperationStatusInfo.DeviceUnsupportedFeature);
            }

            try
            {
                return ExecuteOperation(model, preference, needDelete);
            }
            catch(DeviceControllerAuthenticationException e)
            {
                Logger.LogError("DeviceControllerAuthenticationException, e - {0}", e);

                // Exceeded limits keep their own status. Any other device authentication failure
                // is reported as missing administrator privilege.
                if(e.StatusInfo == OperationStatusInfo.AddFailedLimitsExceeded)
                {
                    return CreateErrorResult(model, e.StatusInfo);
                }
                else
                {
                    return CreateErrorResult(model, OperationStatusInfo.DeviceAdministratorPrivilegeIsRequired);
                }
            }
            catch (UserAuthenticationException e)
            {
                Logger.LogError("UserAuthenticationException, e - {0}", e);

                return CreateErrorResult(model, OperationStatusInfo.DeviceAdministratorPrivilegeIsRequired);
            }
            catch (UserControllerException e)
            {
                Logger.LogError($"Submit() has failed. UserException {e}");

                // The exception's own status is reported.
                return CreateErrorResult(model, e.Error);
            }
            catch (DeviceControllerException e)
            {
                Logger.LogError($"Submit() has failed. DeviceControllerException {e}");

                // Other device controller failures are reported as NotFound.
                return CreateErrorResult(model, OperationStatusInfo.NotFound);
            }
            catch (Exception e)
            {
                // Any remaining exception is caught last and reported as Unknown, so exceptions
                // raised by ExecuteOperation do not leave Submit.
                Logger.LogError("Submit() has failed, e - {0}", e);
                return CreateErrorResult(model, OperationStatusInfo.Unknown);
            }
        }

        protected abstract MergeOperationResults ExecuteOperation(T model, MergePreference preference, bool needDelete = false);

        protected abstract bool IsOperationSupported();

        protected abstract MergeOperationResults CreateErrorResult(T model, OperationStatusInfo errorStatus);

        /// <summary>
        /// The base rule rejects only null. Overrides add their own emptiness checks and call this
        /// first.
        /// </summary>
        protected virtual bool IsNotEmptyModel(T model)
        {
            return model != null;
        }
    }
}
