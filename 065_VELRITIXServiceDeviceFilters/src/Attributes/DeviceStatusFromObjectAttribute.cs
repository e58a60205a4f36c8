/*
 * Guards an action by reading device IDs from the "deviceIds" array of the raw JSON request body.
 * The request is rejected with 400 when no IDs are found or when
 * IDeviceFilterService.FilterDevices returns a message. The argument named paramName only has to
 * be present among the action arguments; its bound value is never read. statusCodeMustBeOnline is
 * folded into isOperation, so it requests the operation check.
 */
using System;
using System.Collections.Generic;
using System.IO;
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
    public class DeviceStatusFromObjectAttribute : ActionFilterAttribute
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

        public DeviceStatusFromObjectAttribute(string paramName, bool isOperation = false, bool allowNotJalrovik = false, bool allowUSBDevices = false,
            bool statusCodeMustBeOnline = false)
        {
            this.paramName = paramName;
            this.isOperation = isOperation || statusCodeMustBeOnline;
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

            // deviceIds is null only when paramName is missing. An empty JSON array gives an empty
            // list, which is rejected here as well.
            if (deviceIds == null || !deviceIds.Any())
            {
                context.Result = new BadRequestObjectResult("deviceIds is empty");
                return;
            }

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

            // Model binding has already consumed the body, so it is rewound to the start. This
            // requires the request body to be seekable by the time the filter runs.
            context.HttpContext.Request.Body.Seek(0, SeekOrigin.Begin);
            // By default StreamReader disposes the stream it wraps, so the request body stream is
            // closed when this block ends.
            using (StreamReader reader = new StreamReader(context.HttpContext.Request.Body))
            {
                var body = reader.ReadToEnd();
                // The property name is matched case-sensitively. For example, the body
                // {"deviceIds":["a","b"]} yields ["a","b"].
                var deviceIdsArray = JObject.Parse(body)["deviceIds"];

                // Each array element goes through an explicit string conversion, so a numeric ID
                // such as 7 comes back as "7".
                return deviceIdsArray.Select(a => (string)a).ToList();
            }
        }
    }
}
