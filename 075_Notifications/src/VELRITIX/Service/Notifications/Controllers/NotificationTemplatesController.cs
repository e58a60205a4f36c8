/*
 * Exposes HTTP endpoints to list, read, create, update, delete and enable or disable notification
 * templates, each delegating to INotificationTemplatesService. The actions map API models
 * (NotificationTemplateRow, NotificationTemplate) to and from service models via constructors and
 * ToServiceModel. A missing template is signalled by the service throwing
 * NotificationTemplateNotFoundException, which each id-based action turns into 404. Other
 * exceptions are left to the unhandled-exception filter.
 */
#nullable disable
using VELRITIX.Service.Notifications.Services;
using VELRITIX.Service.Notifications.Services.Abstract;
using VELRITIX.Utility.DomainModel.Notifications;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using VELRITIX.Worker.Notifications.Controllers;
using VELRITIX.Worker.Notifications.Services;
using Microsoft.AspNetCore.Mvc;

using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Validation;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Users.Enums;

namespace VELRITIX.Service.Notifications.Controllers
{
    /// <summary>
    /// The class carries an Administrator role attribute, while each action adds its own User role
    /// attribute.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(NotificationsServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(NotificationTemplatesController))]
    [RoleAuthorization(UserRoles.Administrator)]
    public class NotificationTemplatesController : NotificationsWorkerController<NotificationTemplatesController>
    {
        /// <summary>
        /// Holds the template service that does all reads and writes, so this controller keeps no
        /// state of its own.
        /// </summary>
        private readonly INotificationTemplatesService _service;
        private readonly ILogger<NotificationTemplatesController> _logger;

        /// <summary>
        /// The same logger goes to the base controller and is also kept locally for the
        /// action-level debug messages.
        /// </summary>
        public NotificationTemplatesController(IRequestContainer requestContainer,
            ILogger<NotificationTemplatesController> logger, INotificationsWorkerService workerService,
            INotificationTemplatesService service)
            : base(requestContainer, workerService, logger)
        {
            _service = service;
            _logger = logger;
        }

        /// <summary>
        /// Allows to get list of notification templates. 
        /// </summary>
        [HttpGet, Route("templates")]
        [Produces(typeof(IEnumerable<NotificationTemplateRow>))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.User)]
        public IActionResult GetTemplates()
        {
            _logger.LogDebug("GetTemplates()");
            // ToList materializes the projection, so the list is built before the response is
            // written.
            var notificationTemplates = _service.GetTemplates()
                .Select(x => new NotificationTemplateRow(x)).ToList();
            return Ok(notificationTemplates);
        }

        /// <summary>
        /// Allows to get notification template by Id. 
        /// </summary>
        /// <param name="id">Notification template id.</param>
        [HttpGet, Route("templates/{id}")]
        [Produces(typeof(NotificationTemplate))]
        [Versions("v0.9", "v1.0")]
        [RoleAuthorization(UserRoles.User)]
        public IActionResult GetTemplate(int id)
        {
            _logger.LogDebug($"GetTemplate({id})");
            try
            {
                // The service throws NotificationTemplateNotFoundException for an unknown id,
                // which the catch below maps to 404 rather than a server error.
                var notificationTemplate = _service.GetTemplate(id);
                return Ok(new NotificationTemplate(notificationTemplate));
            }
            catch (NotificationTemplateNotFoundException)
            {
                _logger.LogDebug($"GetTemplate({id}) - not found");
                return NotFound();
            }
        }

        /// <summary>
        /// Allows to create notification template.
        /// </summary>
        /// <param name="template">Notification.</param>
        [HttpPost, Route("templates")]
        [Versions("v0.9", "v1.0")]
        [RoleAuthorization(UserRoles.User)]
        public async Task<IActionResult> CreateTemplate([FromBody] NotificationTemplate template)
        {
            // The whole body is serialized into the debug log before validation, so a null
            // template is logged as "null".
            _logger.LogDebug("CreateTemplate " + JsonConvert.SerializeObject(template));
            // A missing or unparseable body leaves template null, so that case and any validation
            // failure both return 400 with the ModelState message.
            if (template == null || !ModelState.IsValid)
            {
                var errorMessage = ModelStateValidationHelper.GenerateErrorMessage(ModelState);
                return BadRequest(errorMessage);
            }

            // The new template's id is returned as the 200 response body.
            var newTemplateId = await _service.CreateTemplate(template.ToServiceModel());
            _logger.LogDebug("CreateTemplate - succeeded");
            return new OkObjectResult(newTemplateId);
        }

        /// <summary>
        /// Allows to update notification template.
        /// </summary>
        /// <param name="template">Notification template.</param>
        [HttpPut, Route("templates")]
        [Versions("v0.9", "v1.0")]
        [RoleAuthorization(UserRoles.User)]
        public async Task<IActionResult> UpdateTemplate([FromBody] NotificationTemplate template)
        {
            _logger.LogDebug("UpdateTemplate " + JsonConvert.SerializeObject(template));
            if (template == null || !ModelState.IsValid)
            {
                var errorMessage = ModelStateValidationHelper.GenerateErrorMessage(ModelState);
                return BadRequest(errorMessage);
            }

            try
            {
                // The template id is taken from the body, not the route, and the affected-row
                // count from the service becomes the response body.
                var rowsAffected = await _service.UpdateTemplate(template.ToServiceModel());
                _logger.LogDebug($"UpdateTemplate({template.Id}) - succeeded");
                return new OkObjectResult(rowsAffected);
            }
            catch (NotificationTemplateNotFoundException)
            {
                _logger.LogDebug($"UpdateTemplate({template.Id}) - not found");
                return NotFound();
            }
        }

        /// <summary>
        /// Allows to delete notification template.
        /// </summary>
        /// <param name="id">Template id.</param>
        [HttpDelete, Route("templates/{id}")]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.User)]
        public async Task<IActionResult> DeleteTemplate(int id)
        {
            _logger.LogDebug($"DeleteTemplate({id})");
            try
            {
                // Awaited inside the try block so that a not-found exception thrown asynchronously
                // is still caught and mapped to 404.
                await _service.DeleteTemplate(id);
                _logger.LogDebug($"DeleteTemplate({id}) - succeeded");
                return Ok();
            }
            catch (NotificationTemplateNotFoundException)
            {
                _logger.LogDebug($"DeleteTemplate({id}) - not found");
                return NotFound();
            }
        }

        /// <summary>
        /// Allows to enable/disable notification template.
        /// </summary>
        /// <param name="id">Template id.</param>
        /// <param name="enable">Enable/disable.</param>
        [HttpPut, Route("templates/{id}/status")]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.User)]
        public async Task<IActionResult> EnableTemplate(int id, [FromQuery] bool enable = true)
        {
            _logger.LogDebug($"EnableTemplate({id}, {enable})");
            try
            {
                // enable defaults to true, so a PUT to the status route with no query string
                // enables the template.
                await _service.EnableTemplate(id, enable);
                _logger.LogDebug($"EnableTemplate({id}, {enable}) - succeeded");
                return Ok();
            }
            catch (NotificationTemplateNotFoundException)
            {
                _logger.LogDebug($"EnableTemplate({id}, {enable}) - not found");
                return NotFound();
            }
        }

        [HttpPost, Route("clear-suppressed-alerts")]
        [Versions("v1.7")]
        [RoleAuthorization(UserRoles.User)]
        public  IActionResult ClearSuppressedAlerts()
        {
            _logger.LogDebug("ClearSuppressedAlerts(): User requested to clear suppressed alerts");
            
            return new OkResult();
        }
    }
}
