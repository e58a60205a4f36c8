/*
 * An admin-only HTTP controller on the "restart-service" route that schedules, edits and describes
 * device restart tasks. The schedule and edit endpoints follow the same path: check the body and
 * its task name, have the restart service turn the body into a schedule request, stamp the
 * caller's login on it, then pass it to ScheduleRestart or EditOrResubmitScheduledTask and return
 * whatever that yields. Each of these comes in two forms: one takes device definitions, the other
 * takes a view id plus plain restart definitions. The template endpoints move a restart model in
 * and out of uploaded and downloaded XML. GetOperations and GetModel convert between that model
 * and a single DeviceRestart operation whose parameters hold the model as JSON.
 */
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Service.Restart.Service.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.Restart;
using VELRITIX.Utility.DomainModel.Restart.Enums;
using OBROVIK.Utility.FeatureSupport.AccessAttribute;
using VELRITIX.Utility.FeatureSupport.PropertyAccessor.DeviceRestart;
using VELRITIX.Worker.Restart.Controllers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace VELRITIX.Service.Restart.Controllers
{
    /// <summary>
    /// Рестарт
    /// </summary>
    [RoleAuthorization(UserRoles.Admin)]
    [Authorize]
    [Route("restart-service")]
    public sealed class RestartServiceController : RestartWorkerController<RestartServiceController>
    {
        private IRestartService restartService;

        public RestartServiceController(IRequestContainer requestContainer,
            ILogger<RestartServiceController> logger)
            : base(requestContainer, logger)
        {
            // The restart service comes from the global IoC container, not from the constructor
            // parameters, so IRestartService must be registered there before any request builds
            // this controller; every action depends on it.
            restartService = IoC.Instance().Get<IRestartService>();
        }

        /// <summary>
        /// Выполнить рестарт устройств/групп устройств
        /// </summary>
        /// <returns>
        /// Task Id
        /// </returns>
        [HttpPost]
        [Route("restart")]
        [Produces(typeof(int?))]
        [Versions("v0.8", "v1.0")]
        [DeviceStatus("definitions")]
        [CreateScheduledTaskAccess(typeof(RestartDevicesDefinitionsScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(RestartDevicesDefinitionsScheduleAccessor))]
        public async Task<IActionResult> Restart([FromBody] RestartDevicesDefinitions definitions)
        {
            // The null body must be rejected first, because the next check reads
            // definitions.RestartDefinitions.
            if (definitions == null)
                return BadRequest("definitions is null");

            // TaskName is the only field validated here. Null and empty strings both return 400
            // with the same message.
            if (string.IsNullOrEmpty(definitions.RestartDefinitions.TaskName))
                return BadRequest("TaskName is null");

            var request = restartService.ConvertToScheduleTaskRequest(definitions);
            // With no HttpContext, the null-conditional makes CreatedBy null instead of throwing.
            request.CreatedBy = HttpContext?.User.GetUserLogin();

            // The value from ScheduleRestart is sent back unchanged as the response body, declared
            // as int?.
            var taskId = await restartService.ScheduleRestart(request);

            return Ok(taskId);
        }


        /// <summary>
        /// Выполнить рестарт устройств/групп устройств с зоной рестарта
        /// </summary>
        /// <returns>
        /// Task Id
        /// </returns>
        [HttpPost]
        [Route("restart/{viewId}")]
        [Produces(typeof(int?))]
        [Versions("v0.8", "v1.0")]
        [CreateScheduledTaskAccess(typeof(RestartDefinitionsScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(RestartDefinitionsScheduleAccessor))]
        public async Task<IActionResult> Restart(int viewId, [FromBody] RestartDefinitions definitions)
        {
            if (definitions == null)
                return BadRequest("definitions is null");

            // This form takes TaskName directly from RestartDefinitions, because there is no
            // device wrapper around it.
            if (string.IsNullOrEmpty(definitions.TaskName))
                return BadRequest("TaskName is null");

            // The view id goes into the conversion together with the definitions. This action does
            // not have the DeviceStatus("definitions") attribute that the device-definitions form
            // carries.
            var request = restartService.ConvertToScheduleTaskRequest(viewId, definitions);
            request.CreatedBy = HttpContext?.User.GetUserLogin();

            var taskId = await restartService.ScheduleRestart(request);

            return Ok(taskId);
        }


        /// <summary>
        /// Редактировать рестарт
        /// </summary>
        /// <returns>
        /// Task Id
        /// </returns>
        [HttpPut]
        [Route("restart/task/{taskId}")]
        [Produces(typeof(int?))]
        [Versions("v0.8", "v1.0")]
        [DeviceStatus("definitions")]
        [CreateScheduledTaskAccess(typeof(RestartDevicesDefinitionsScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(RestartDevicesDefinitionsScheduleAccessor))]
        public async Task<IActionResult> EditScheduledTask(int taskId, [FromBody] RestartDevicesDefinitions definitions)
        {
            if (definitions == null)
                return BadRequest("definitions is null");

            if (string.IsNullOrEmpty(definitions.RestartDefinitions.TaskName))
                return BadRequest("TaskName is null");

            // Editing builds its request with the same conversion used for creation, so an edit is
            // checked and shaped just like a new restart.
            var request = restartService.ConvertToScheduleTaskRequest(definitions);
            request.CreatedBy = HttpContext?.User.GetUserLogin();

            // The route's taskId picks the existing task, and the service's result is returned
            // as-is.
            var result = await restartService.EditOrResubmitScheduledTask(taskId, request);
            return Ok(result);
        }

        /// <summary>
        /// Редактировать рестарт с зоной рестарта
        /// </summary>
        /// <returns>
        /// Task Id
        /// </returns>
        [HttpPut]
        [Route("restart/task/{taskId}/view/{viewId}")]
        [Produces(typeof(int?))]
        [Versions("v0.8", "v1.0")]
        [CreateScheduledTaskAccess(typeof(RestartDefinitionsScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(RestartDefinitionsScheduleAccessor))]
        public async Task<IActionResult> EditScheduledTask(int taskId, int viewId, [FromBody] RestartDefinitions definitions)
        {
            if (definitions == null)
                return BadRequest("definitions is null");

            if (string.IsNullOrEmpty(definitions.TaskName))
                return BadRequest("TaskName is null");

            var request = restartService.ConvertToScheduleTaskRequest(viewId, definitions);
            request.CreatedBy = HttpContext?.User.GetUserLogin();

            // The view id shapes only the request. The task being edited is still identified by
            // the route's taskId.
            var result = await restartService.EditOrResubmitScheduledTask(taskId, request);
            return Ok(result);
        }

        /// <summary>
        /// Загрузить модель restart xml
        /// </summary>
        /// <param name="file">Файл с моделью рестарта</param>
        [HttpPost]
        [Route("template/load")]
        [Produces(typeof(FileStreamResult))]
        [Versions("v0.8")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> LoadDeviceRestartTemplate([FromForm] IFormFile file)
        {
            // A missing file and a zero-length upload both log a warning and return 400 with no
            // body.
            if (file == null || file.Length == 0)
            {
                logger.LogWarning("No file is uploaded");
                return BadRequest();
            }

            var restartInfo = restartService.LoadDeviceRestartTemplate(file);
            // The parsed restart info is wrapped in DeviceRestartConfigurationInfo so the response
            // has the same shape that template/save and operations accept.
            var model = new DeviceRestartConfigurationInfo()
            {
                DeviceRestart = restartInfo
            };

            return Ok(model);
        }

        /// <summary>
        /// Получить сгенерированную модель для последующей загрузки на устройство
        /// </summary>
        /// <param name="request">Данные пользователя для загрузки файла с моделью</param>
        [HttpPost]
        [Route("template/save")]
        [Versions("v0.8")]
        [Produces(typeof(FileStreamResult))]
        public async Task<IActionResult> SaveDeviceRestartTemplate([FromBody] DeviceRestartConfigurationInfo request)
        {
            // Only the wrapper is checked for null. Its DeviceRestart value goes to the service as
            // it is.
            if (request == null)
            {
                logger.LogWarning("No restart type provided");
                return BadRequest();
            }

            var stream = restartService.SaveDeviceRestartTemplate(request.DeviceRestart);
            // The stream from the service is written to the response with the text/xml content
            // type.
            return new FileStreamResult(stream, "text/xml");
        }

        /// <summary>
        /// Получить операции (DeviceRestart)
        /// </summary>
        /// <param name="model">модель работы с устройствами</param>
        [HttpPost]
        [Route("operations")]
        [Produces(typeof(List<Operation>))]
        [Versions("v0.8")]
        public async Task<IActionResult> GetOperations([FromBody] DeviceRestartConfigurationInfo model)
        {
            // The result is a list of exactly one operation of type DeviceRestart, whose
            // Parameters is model.DeviceRestart serialized with Newtonsoft.Json. GetModel reverses
            // this step.
            var operation = new Operation() { Type = OperationType.DeviceRestart, Parameters = JsonConvert.SerializeObject(model.DeviceRestart) };
            return Ok(new List<Operation>() { operation });
        }

        /// <summary>
        /// Получить модель по операциям (DeviceRestart)
        /// </summary>
        /// <param name="operations">операций</param>
        [HttpPost]
        [Route("model")]
        [Produces(typeof(DeviceRestartConfigurationInfo))]
        [Versions("v0.8")]
        public async Task<IActionResult> GetModel([FromBody] IEnumerable<Operation> operations)
        {
            // If no DeviceRestart operation is found, model stays null and the response carries a
            // null value.
            DeviceRestartConfigurationInfo model = null;
            foreach (var operation in operations)
            {
                // The first DeviceRestart operation wins and the break skips the rest. For
                // example, given [other, DeviceRestart A, DeviceRestart B], the model is built
                // from A and B is ignored.
                if (operation.Type == OperationType.DeviceRestart)
                {
                    model = new DeviceRestartConfigurationInfo();
                    // The Parameters JSON is read back as RestartType, the same type GetOperations
                    // serialized from model.DeviceRestart.
                    model.DeviceRestart = JsonConvert.DeserializeObject<RestartType>(operation.Parameters);
                    break;
                }
            }

            return Ok(model);
        }
    }
}
