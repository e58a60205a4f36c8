/*
 * Exposes HTTP endpoints for listing, reading, creating, replacing, deleting and enabling
 * notification templates, each a thin wrapper over INotificationTemplatesService. Request bodies
 * arrive as NotificationTemplate, are checked against ModelState and converted with ToServiceModel
 * before the service call, and results are mapped back to NotificationTemplateRow or
 * NotificationTemplate. A NotificationTemplateNotFoundException from the service becomes a 404 in
 * the read, update, delete and status actions, while other exceptions are left to the
 * UnhandledExceptionFilter on the class. Each action writes a debug log line on entry and on
 * success or not-found.
 */
namespace OBROVIK.Service.Notifications.Controllers
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Logging;

    using OBROVIK.Service.Notifications.Services;
    using OBROVIK.Utility.Common.Filters;
    using OBROVIK.Utility.Common.Validation;
    using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
    using OBROVIK.Utility.DomainModel.Notifications;
    using VELRITIX.Utility.DomainModel.Notifications;
    using OBROVIK.Worker.Base.RequestProcessing.Abstract;
    using VELRITIX.Service.Notifications;
    using VELRITIX.Utility.DomainModel.Notifications;
    using VELRITIX.Worker.Notifications.Controllers;
    using VELRITIX.Worker.Notifications.Services;

    using Newtonsoft.Json;

    using Swashbuckle.SwaggerGen.Annotations;

    [Authorize]
    [ApplicationRoute(typeof(NotificationsServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(NotificationTemplatesController))]
    public class NotificationTemplatesController : NotificationsWorkerController<NotificationTemplatesController>
    {
        private readonly INotificationTemplatesService _service;
        /// <summary>
        /// The same logger is also handed to the base constructor; this field keeps a typed
        /// reference for the actions in this class.
        /// </summary>
        private readonly ILogger<NotificationTemplatesController> _logger;

        public NotificationTemplatesController(
            IRequestContainer requestContainer,
            ILogger<NotificationTemplatesController> logger,
            INotificationsWorkerService workerService,
            INotificationTemplatesService service)
            : base(requestContainer, workerService, logger)
        {
            _service = service;
            _logger = logger;
        }

        #region API V0.9

        [HttpGet("templates")]
        [Produces(typeof(IEnumerable<NotificationTemplateRow>))]
        [SwaggerResponse(System.Net.HttpStatusCode.OK, Type = typeof(IEnumerable<NotificationTemplateRow>))]
        [Versions("v0.9")]
        public IActionResult GetTemplates()
        {
            _logger.LogDebug($"{nameof(GetTemplates)}()");
            // Each service item is wrapped one-to-one in a NotificationTemplateRow, and ToList
            // materializes them so the response body is a finished list.
            var templates = _service
                .GetTemplates()
                .Select(t => new NotificationTemplateRow(t))
                .ToList();

            return Ok(templates);
        }

        [HttpGet("templates/{id}")]
        [Produces(typeof(NotificationTemplate))]
        [SwaggerResponse(System.Net.HttpStatusCode.OK, Type = typeof(NotificationTemplate))]
        [Versions("v0.9", "v1.0")]
        public IActionResult GetTemplate(int id)
        {
            _logger.LogDebug($"{nameof(GetTemplate)}({id})");
            try
            {
                // The catch below turns NotificationTemplateNotFoundException into a 404; any
                // other exception from the lookup or the mapping goes to the class-level filter.
                var result = _service.GetTemplate(id);
                return Ok(new NotificationTemplate(result));
            }
            catch (NotificationTemplateNotFoundException)
            {
                _logger.LogDebug($"{nameof(GetTemplate)}({id}) - not found");
                return NotFound();
            }
        }

        [HttpPost("templates")]
        [SwaggerResponse(System.Net.HttpStatusCode.OK)]
        [Versions("v0.9", "v1.0")]
        public async Task<IActionResult> CreateTemplate([FromBody] NotificationTemplate template)
        {
            // The interpolated string, with the full JSON of the body, is built on every call
            // whatever the log level; a missing body serializes as "null".
            _logger.LogDebug($"{nameof(CreateTemplate)} {JsonConvert.SerializeObject(template)}");

            // A null body and binding or validation errors both return 400 with the message built
            // from ModelState, before the service is reached.
            if (template == null || !ModelState.IsValid)
            {
                var errorResult = ModelStateValidationHelper.GenerateErrorMessage(ModelState);
                return BadRequest(errorResult);
            }

            // The service schedules the template's tasks before storing the template, and the new
            // template id it returns is sent as the 200 body.
            var result = await _service.CreateTemplate(template.ToServiceModel());

            _logger.LogDebug($"{nameof(CreateTemplate)} - succeeded");

            return new OkObjectResult(result);
        }

        [HttpPut("templates")]
        [SwaggerResponse(System.Net.HttpStatusCode.OK)]
        [Versions("v0.9", "v1.0")]
        public async Task<IActionResult> UpdateTemplate([FromBody] NotificationTemplate template)
        {
            _logger.LogDebug($"{nameof(UpdateTemplate)} {JsonConvert.SerializeObject(template)}");

            if (template == null || !ModelState.IsValid)
            {
                var errorResult = ModelStateValidationHelper.GenerateErrorMessage(ModelState);
                return BadRequest(errorResult);
            }

            try
            {
                // The service stores a fresh copy and deletes the old one, so the id returned in
                // the body is the new template's id and may differ from template.Id; clients that
                // keep ids need the returned one.
                var result = await _service.UpdateTemplate(template.ToServiceModel());

                _logger.LogDebug($"{nameof(UpdateTemplate)}({template.Id}) - succeeded");

                return new OkObjectResult(result);
            }
            catch (NotificationTemplateNotFoundException)
            {
                _logger.LogDebug($"{nameof(UpdateTemplate)}({template.Id}) - not found");
                return NotFound();
            }
        }

        [HttpDelete("templates/{id}")]
        [SwaggerResponse(System.Net.HttpStatusCode.OK)]
        [Versions("v0.9")]
        public async Task<IActionResult> DeleteTemplate(int id)
        {
            _logger.LogDebug($"{nameof(DeleteTemplate)}({id})");
            try
            {
                // Deleting removes the template's scheduled tasks from the task manager before the
                // stored record.
                await _service.DeleteTemplate(id);

                _logger.LogDebug($"{nameof(DeleteTemplate)}({id}) - succeeded");

                return Ok();
            }
            catch (NotificationTemplateNotFoundException)
            {
                _logger.LogDebug($"{nameof(DeleteTemplate)}({id}) - not found");
                return NotFound();
            }
        }

        [HttpPut("templates/{id}/status")]
        [SwaggerResponse(System.Net.HttpStatusCode.OK)]
        [Versions("v0.9")]
        public async Task<IActionResult> EnableTemplate(int id, [FromQuery] bool enable = true)
        {
            _logger.LogDebug($"{nameof(EnableTemplate)}({id}, {enable})");
            try
            {
                await _service.EnableTemplate(id, enable);

                _logger.LogDebug($"{nameof(EnableTemplate)}({id}, {enable}) - succeeded");

                return Ok();
            }
            catch (NotificationTemplateNotFoundException)
            {
                _logger.LogDebug($"{nameof(EnableTemplate)}({id}, {enable}) - not found");
                return NotFound();
            }
        }

        #endregion API V0.9
    }
}
