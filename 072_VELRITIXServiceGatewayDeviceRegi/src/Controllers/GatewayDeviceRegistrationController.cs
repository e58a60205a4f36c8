/*
 * Exposes the gateway device registration HTTP endpoints to authenticated users who hold the
 * operational-provider role. Two endpoints describe the service's operations and configuration
 * model. Two more create or update registration tasks: one with an explicit device list, one for a
 * whole view. Each task endpoint checks its request, reads the caller's login from the auth
 * service, and chooses between creating a task and editing or resubmitting one, based on whether a
 * taskId query value is present. The task id returned by the registration service is sent back in
 * an Ok result.
 */
using VELRITIX.Service.GatewayDeviceRegistration.Services.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK;
using VELRITIX.Utility.FeatureSupport.PropertyAccessor.GatewayDeviceRegistration;
using VELRITIX.Worker.GatewayDeviceRegistration.Controllers;
using VELRITIX.Worker.GatewayDeviceRegistration.Services.Abstract;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.FeatureSupport.AccessAttribute;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OperationType = OBROVIK.Utility.DomainModel.Service.OperationType;

namespace VELRITIX.Service.GatewayDeviceRegistration.Controllers
{
    [Authorize]
    [ApplicationRoute(typeof(GatewayDeviceRegistrationDescriptor))]
    [UnhandledExceptionFilter(typeof(GatewayDeviceRegistrationController))]

    [RoleAuthorization(UserRoles.OperationalProvider)]
    public class GatewayDeviceRegistrationController :
        GatewayDeviceRegistrationWorkerController<GatewayDeviceRegistrationController>
    {
        private readonly IGatewayDeviceRegistrationService _deviceRegistrationService;
        /// <summary>
        /// Used only to read the current user's login, which is stored as the creator of any task
        /// the endpoints schedule.
        /// </summary>
        private IAuthService _authService;

        /// <summary>
        /// The worker service and audit log manager go to the base worker controller; this class
        /// keeps only the registration service and the auth service.
        /// </summary>
        public GatewayDeviceRegistrationController
            (IRequestContainer requestContainer,
            ILogger<GatewayDeviceRegistrationController> logger,
            IGatewayDeviceRegistrationService deviceRegistrationService,
            IGatewayDeviceRegistrationWorkerService deviceRegistrationWorkerService,
            IAuditLogManager _auditLogManager,
            IAuthService authService) : base(requestContainer,
                logger, deviceRegistrationWorkerService, _auditLogManager)
        {
            _deviceRegistrationService = deviceRegistrationService;
            _authService = authService;
        }

        [HttpPost]
        [Route("operations")]
        [Produces(typeof(List<Operation>))]
        [Versions("v0.9")]
        public async Task<IActionResult> GetOperations([FromBody] DeviceRegistrationConfigurationInfo model)
        {
                var operation = new Operation()
                {
                    Type = OperationType.GatewayDeviceRegistration
                };
                return new OkObjectResult(new List<Operation>() { operation });
        }

        [HttpPost]
        [Route("model")]
        [Produces(typeof(DeviceRegistrationConfigurationInfo))]
        [Versions("v0.9")]
        public async Task<IActionResult> GetModel([FromBody] IEnumerable<Operation> operations)
        {
            // Stays null when no operation in the list is a GatewayDeviceRegistration, so the Ok
            // result then carries no model.
            DeviceRegistrationConfigurationInfo model = null;
            foreach (var operation in operations.ToList())
            {
                if (operation.Type == OperationType.GatewayDeviceRegistration)
                {
                    model = new DeviceRegistrationConfigurationInfo();
                    // The first matching operation yields a configuration with IsDirect set to
                    // false, and the loop stops there; any later duplicates are ignored.
                    model.IsDirect = false;
                    break;

                }
            }
            return new OkObjectResult(model);
        }
        [HttpPost]
        [Route("register-device")]
        [Produces(typeof(int))]
        [Versions("v0.9", "v1.0")]
        [CreateScheduledTaskAccessAttribute(typeof(GatewayDeviceRegistrationRequestScheduleAccessor))]
        [CreateTriggeredTaskAccessAttribute(typeof(GatewayDeviceRegistrationRequestScheduleAccessor))]
        public async Task<IActionResult> RegisterDevice([FromBody] GatewayDeviceRegistrationRequest registerDeviceRequest, [FromQuery] int? taskId)
        {
            if (registerDeviceRequest == null)
            {
                return new BadRequestObjectResult("registerDeviceRequest is null");
            }
            // The task name is required before any scheduling is done, because it goes into the
            // task definition sent to the task manager.
            if (string.IsNullOrEmpty(registerDeviceRequest.DeviceRegisterDefinition.TaskName))
            {
                return new BadRequestObjectResult("TaskName is null");
            }

            var user = _authService.GetUserLogin(HttpContext);

            // Overwritten in both branches below, so the value returned is whatever id the
            // registration service gives back.
            var result = -1;
            if (taskId.HasValue)
            {
                // The service looks up the task's status to decide whether to resubmit it or only
                // edit its parameters.
                result = _deviceRegistrationService.EditOrResumbitDeviceRegisterationTask(
                    registerDeviceRequest, (int)taskId, user);
            }
            else
            {
                result = _deviceRegistrationService.CreateDeviceRegisterationTask(registerDeviceRequest, user);
            }

            return new OkObjectResult(result);
        }


        [HttpPost]
        [Route("register-device-view")]
        [Produces(typeof(int))]
        [Versions("v0.9", "v1.0")]
        [CreateScheduledTaskAccessAttribute(typeof(GatewayDeviceViewRegistrationRequestScheduleAccessor))]
        [CreateTriggeredTaskAccessAttribute(typeof(GatewayDeviceViewRegistrationRequestScheduleAccessor))]
        public async Task<IActionResult> RegisterDeviceView([FromBody] GatewayDeviceViewRegistrationRequest registerDeviceViewRequest, [FromQuery] int? taskId)
        {
            if (registerDeviceViewRequest == null)
            {
                return new BadRequestObjectResult("registerDeviceViewRequest is null");
            }
            if (string.IsNullOrEmpty(registerDeviceViewRequest.DeviceRegisterDefinition.TaskName))
            {
                return new BadRequestObjectResult("TaskName is null");
            }
            var user = _authService.GetUserLogin(HttpContext);

            var result = -1;
            // For example, POST register-device-view?taskId=7 updates task 7, while the same body
            // with no taskId schedules a new task.
            if (taskId.HasValue)
            {
                result = _deviceRegistrationService.EditOrResumbitViewRegisterationTask(
                    registerDeviceViewRequest, (int)taskId, user);
            }
            else
            {
                result = _deviceRegistrationService.CreateDeviceViewRegisterationTask(registerDeviceViewRequest, user);
            }

            return new OkObjectResult(result);
        }

    }
}
