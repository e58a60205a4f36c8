/*
 * Submits a device's authentication settings (account lockout, password policy and general device
 * authentication) as one step of a users-management submit. IsOperationSupported builds a
 * SupportedUserAuthenticationSettings from the device filter service and an SNMP model check, and
 * keeps it in a field. ExecuteOperation hands that same object to the worker service's
 * SetAuthenticationSettings, along with the device controller, the lazy group controller, the
 * adaptor parameters and the model. The capability object is only filled in IsOperationSupported,
 * so that method must run before ExecuteOperation on the same instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.NetworkGroupsController;
using VELRITIX.AccessDevice.NetworkGroupsController.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Worker.DeviceUsersManagement.Services.Abstract;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using VELRITIX.Worker.DeviceUsersManagement.Services.Submit.Abstract;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Microsoft.Extensions.Logging;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.Submit
{
    public class SubmitAuthSettings : SubmitUserManagementEntries<SubmitAuthenticationSettings>
    {
        private readonly Lazy<IDeviceUsersManagementWorkerService> deviceUsersManagementService = IoC.Instance().GetLazy<IDeviceUsersManagementWorkerService>();
        private readonly Lazy<VELRITIX.Service.Device.Filters.Abstract.IDeviceFilterService> deviceFilterService = IoC.Instance().GetLazy<VELRITIX.Service.Device.Filters.Abstract.IDeviceFilterService>();
        private IDeviceUsersManagementWorkerService DeviceUsersManagementService()
        {
            return deviceUsersManagementService.Value;
        }
        private VELRITIX.Service.Device.Filters.Abstract.IDeviceFilterService DeviceFilterService()
        {
            return deviceFilterService.Value;
        }
        private IDeviceController deviceController;
        private Lazy<IPACController> npController;
        private DeviceAdaptorParams deviceAadaptorParams;
        private readonly string deviceId;
        private SupportedUserAuthenticationSettings supported;
        /// <summary>
        /// Copied onto the worker service in ExecuteOperation just before SetAuthenticationSettings
        /// is called, because that call takes no such parameter.
        /// </summary>
        public bool HasNetworkGroupSubOperation { get; set; } = false;
        public SubmitAuthSettings(string deviceId, IDeviceController controller, Lazy<IPACController> groupController, DeviceAdaptorParams adaptorParams)
        {
            this.deviceId = deviceId;
            this.deviceController = controller;
            this.deviceAadaptorParams = adaptorParams;
            this.npController = groupController;
        }

        protected override bool IsNotEmptyModel(SubmitAuthenticationSettings model)
        {
            var isNotNull = base.IsNotEmptyModel(model);
            if (!isNotNull)
            {
                return false;
            }
            // The base check must pass first. After that, at least one of the three settings
            // blocks has to be present: a model with all three null has nothing to submit.
            return model.AccountLockoutSettings != null || model.DeviceAuthenticationSettings != null || model.PasswordPolicySettings != null;
        }

        protected override bool IsOperationSupported()
        {
            try
            {
                supported = DeviceFilterService().GetSupportedAuthenticationSettings(deviceId);
            }
            catch(Exception ex)
            {
                // If the filter service throws, an empty capability object is used instead, so the
                // SNMP check below can still mark general settings as supported. The device id is
                // logged only as a hash.
                supported = new SupportedUserAuthenticationSettings();
                Logger.LogError("GetSupportedAuthenticationSettings failed: device={0}, ex={1}", LogProtector.Hash(deviceId), ex);
            }
            try
            {
                if (SnmpAuthenticationSettingsController.CheckSupportedModel(deviceAadaptorParams.GetModelName()))
                {
                    // Any model the SNMP authentication controller accepts gets a default
                    // capabilities object, and that object being non-null is enough for the return
                    // below. Example: the filter call fails and this check passes, so both flags
                    // stay false but the method still returns true.
                    supported.GeneralAuthenticationSettingsCapabilities = new DeviceAuthenticationSettingsCapabilities();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Get DeviceAuthentication capabilities failed: device={0}, ex={1}", LogProtector.Hash(deviceId), ex);
            }
            return supported.IsAccountLockoutSupported || supported.IsPasswordPolicySupported || supported.GeneralAuthenticationSettingsCapabilities != null;
        }

        protected override MergeOperationResults ExecuteOperation(SubmitAuthenticationSettings model, MergePreference preference, bool onlyDelete = false)
        {
            Logger.LogDebug("SubmitAuthSettings. Start execute operation");

            DeviceUsersManagementService().HasNetworkGroupSubOperation = HasNetworkGroupSubOperation;
            return DeviceUsersManagementService().SetAuthenticationSettings(deviceController, npController, deviceAadaptorParams, model, supported);
        }

        protected override MergeOperationResults CreateErrorResult(SubmitAuthenticationSettings model, OperationStatusInfo errorStatus)
        {
            // The error result always holds a single AuthenticationSettings detail with no name or
            // id, whatever the model contains.
            var results = new MergeOperationResults(VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum.SubmitOperationTypeResult.Authentication);
            results.AddOperationDetail(OBROVIK.Utility.DomainModel.TaskManager.Enum.SubOperationType.AuthenticationSettings, null, null, errorStatus);
            return results;
        }

    }
}
