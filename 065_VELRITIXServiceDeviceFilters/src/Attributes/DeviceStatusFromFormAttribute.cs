/*
 * Guards an action whose argument named paramName is a comma-separated string of device IDs. The
 * request is rejected with 400 when no ID is found or when IDeviceFilterService.FilterDevices
 * returns a message. Unlike DeviceStatusAttribute, this filter reads only that string form. It has
 * no checkConstraints switch, so the non-Jalrovik and USB allowances are used exactly as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Utility.DomainModel.Restart;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json.Linq;

namespace VELRITIX.Service.Device.Filters.Attributes
{
    public class DeviceStatusFromFormAttribute : ActionFilterAttribute
    {
        protected string paramName;
        protected bool isOperation;
        protected bool allowNotJalrovik;
        protected bool allowUSBDevices;

        private readonly Lazy<IDeviceFilterService> deviceFilterServiceLazy = IoC.Instance().GetLazy<IDeviceFilterService>();

        protected IDeviceFilterService service
        {
            get { return deviceFilterServiceLazy.Value; }
        }

        /// <summary>
        /// strictlyLocal asks for the operation check, as on DeviceStatusAttribute.
        /// </summary>
        public DeviceStatusFromFormAttribute(string paramName, bool isOperation = false, bool allowNotJalrovik = false, bool allowUSBDevices = false,
            bool strictlyLocal = false)
        {
            this.paramName = paramName;
            this.isOperation = isOperation || strictlyLocal;
            this.allowNotJalrovik = allowNotJalrovik;
            this.allowUSBDevices = allowUSBDevices;
        }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            var operationTargetType = TargetType.Device;
            var deviceIds = GetDeviceIdentifiers(context);

            if (operationTargetType != TargetType.Device)
            {
                return;
            }

            // deviceIds is null when the argument is missing or is not a string. It is an empty
            // list when the string holds only commas, such as ",,". Both cases are rejected here.
            if (deviceIds == null || !deviceIds.Any())
            {
                context.Result = new BadRequestObjectResult("deviceIds is empty");
                return;
            }

            // Any non-empty message becomes the 400 body and stops the action from running.
            var msg = service.FilterDevices(deviceIds, isOperation, allowNotJalrovik, allowUSBDevices);
            if (!string.IsNullOrEmpty(msg))
            {
                context.Result = new BadRequestObjectResult(msg);
                return;
            }
        }

        protected IList<string> GetDeviceIdentifiers(ActionExecutingContext context)
        {
            if (!context.ActionArguments.ContainsKey(paramName))
            {
                return null;
            }

            if (context.ActionArguments[paramName] is string)
            {
                // Empty pieces are dropped but the others are not trimmed. For example, "a,,b"
                // gives ["a","b"], while "a, b" gives ["a"," b"].
                return (context.ActionArguments[paramName] as string).Split(new [] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }

            return null;
        }
    }
}
