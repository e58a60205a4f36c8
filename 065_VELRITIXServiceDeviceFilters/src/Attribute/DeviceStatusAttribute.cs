/*
 * Guards an MVC action by taking device IDs from the argument named paramName. The request is
 * rejected with 400 when no IDs are found or when IDeviceFilterService.FilterDevices returns a
 * message. GetDeviceIdentifiers tries the argument as a single string, a string sequence, an
 * automatic configuration template, a restart definition, a list of application activations and a
 * device settings request, in that order. If none of these match, it falls back to the first
 * action argument that has a DeviceIds property. The template case can also report a non-device
 * target type through its ref parameter, and the filter then lets the action run unchecked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Utility.DomainModel.Restart;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.Device.Filters.Attribute
{
    public class DeviceStatusAttribute : ActionFilterAttribute
    {
        protected string paramName;
        protected bool isOperation;
        protected bool allowNotJalrovik;
        protected bool allowUSBDevices;

        /// <summary>
        /// Resolved from the IoC container only when a request first reads the service property,
        /// not when the attribute is constructed.
        /// </summary>
        private readonly Lazy<IDeviceFilterService> deviceFilterServiceLazy = IoC.Instance().GetLazy<IDeviceFilterService>();

        protected IDeviceFilterService service
        {
            get { return deviceFilterServiceLazy.Value; }
        }

        /// <summary>
        /// readyRequired, statusCodeMustBeOnline and strictlyLocal ask for the operation check (which
        /// also refuses devices behind a local device agent unless allowUSBDevices); checkConstraints
        /// false lifts the non-Jalrovik and USB constraints. The filter does not look at backup,
        /// restore or running operations, so the blockOn* values change nothing.
        /// </summary>
        public DeviceStatusAttribute(string paramName, bool isOperation = false, bool allowNotJalrovik = false, bool allowUSBDevices = false,
            bool readyRequired = false, bool checkConstraints = true, bool statusCodeMustBeOnline = false, bool strictlyLocal = false,
            bool blockOnBackup = false, bool blockOnOperation = false, bool blockOnRestore = false)
        {
            this.paramName = paramName;
            this.isOperation = isOperation || readyRequired || statusCodeMustBeOnline || strictlyLocal;
            this.allowNotJalrovik = allowNotJalrovik || !checkConstraints;
            this.allowUSBDevices = allowUSBDevices || !checkConstraints;
        }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            // Starts as Device, and only the template branch of GetDeviceIdentifiers can change
            // it. Any other value means the targets are not devices, so no device check applies.
            var operationTargetType = TargetType.Device;
            var deviceIds = GetDeviceIdentifiers(context,ref operationTargetType);
            
            if (operationTargetType != TargetType.Device)
            {
                return;
            }

            // Also reached when paramName is not among the action arguments, because
            // GetDeviceIdentifiers then returns null.
            if (deviceIds == null || !deviceIds.Any())
            {
                context.Result = new BadRequestObjectResult("deviceIds is empty");
                return;
            }

            // A null or empty message means the IDs passed. Any text is sent back as the 400 body,
            // and setting context.Result stops the action from running.
            var msg = service.FilterDevices(deviceIds, isOperation, allowNotJalrovik, allowUSBDevices);
            if (!string.IsNullOrEmpty(msg))
            {
                context.Result = new BadRequestObjectResult(msg);
                return;
            }
        }

        protected IList<string> GetDeviceIdentifiers(ActionExecutingContext context, ref TargetType operationTargetType)
        {
            if (!context.ActionArguments.ContainsKey(paramName))
            {
                return null;
            }

            List<string> result = null;
            var paramValue = context.ActionArguments[paramName];

            var deviceId = paramValue as string;
            // An empty string is not taken as an ID. A string is not a sequence of strings, so it
            // falls through every later cast and ends at the DeviceIds search.
            if (!string.IsNullOrEmpty(deviceId))
            {
                result = new List<string> { deviceId };
                return result;
            }

            var uuidList = paramValue as IEnumerable<string>;
            if (uuidList != null)
            {
                result = uuidList.ToList();
                return result;
            }

            if (paramValue is AutomaticConfigurationTemplate)
            {
                var target = paramValue as AutomaticConfigurationTemplate;
                // A template without targets leaves result null and the type as Device, so the
                // caller rejects the request as empty.
                if (target.TaskDefinitionInfo?.TaskDefinition?.Targets != null)
                {
                    result = target.TaskDefinitionInfo.TaskDefinition.Targets.Select(a => a.Target).ToList();
                    // The first target's type stands for the whole list. For example, targets
                    // [View "5", Device "a"] give IDs ["5","a"] with type View, and the filter
                    // then skips the device check.
                    operationTargetType = target.TaskDefinitionInfo.TaskDefinition.Targets.FirstOrDefault()?.TargetType ?? operationTargetType;
                }
                return result;
            }

            if (paramValue is RestartDevicesDefinitions)
            {
                var taskDefinition = paramValue as RestartDevicesDefinitions;
                if (taskDefinition.DeviceIds != null)
                {
                    result = taskDefinition.DeviceIds.ToList();
                }
                return result;
            }

            // One ID per device: a device may have several applications to activate. Entries with
            // a null DeviceId are kept as null.
            var activateApplicationInfo = paramValue as IEnumerable<ActivateApplicationInfo>;
            if (activateApplicationInfo != null)
            {
                result = activateApplicationInfo.Select(info => info.DeviceId).Distinct().ToList();
                return result;
            }

            var requests = paramValue as DeviceSettingsRequests;
            if (requests != null)
            {
                if(requests.DeviceIds != null)
                {
                    result = requests.DeviceIds.ToList();
                }
                return result;
            }

            // Last resort: the IDs come from whichever action argument first exposes a DeviceIds
            // property, which need not be the paramName argument. Result stays null when none is
            // found.
            GetfindDevicesFormInList(context, ref result);

            return result;
        }

        /// <summary>
        /// Replaces result and returns true only when the DeviceIds value found is a sequence of
        /// strings; otherwise result is left as it was.
        /// </summary>
        private bool GetfindDevicesFormInList(ActionExecutingContext context, ref List<string> result)
        {
            var attributeNameInList = "DeviceIds";

            bool hasAttributeInList(object obj)
            {
                return obj != null && obj.GetType().GetProperties()
                    .Any(prop => prop.Name == attributeNameInList);
            }

            // Matches by exact public property name, whatever that property's type is. A DeviceIds
            // value that is not a string sequence leaves result untouched.
            var objectCollection = context.ActionArguments.Values
                .FirstOrDefault(hasAttributeInList);
            var deviceIdsList = objectCollection?.GetType().GetProperty(attributeNameInList).GetValue(objectCollection,
                null) as IEnumerable<string>;
            if (deviceIdsList != null)
            {
                result = deviceIdsList.ToList();
                return true;
            }

            return false;
        }
    }
}
