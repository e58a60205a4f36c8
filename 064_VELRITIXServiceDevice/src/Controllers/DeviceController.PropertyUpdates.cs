using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;

using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Common;
using OBROVIK.Utility.DomainModel.Feature;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.Service.ServicesSettings;
using OBROVIK.Utility.Common.Helpers;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.CryptographyProvider;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Exceptions;
using OBROVIK.Utility.Common.Filters;

using OBROVIK.Utility.DomainModel.Users.Enums;

using VELRITIX.AccessDevice.DeviceController.Device;
using VELRITIX.AccessDevice.DeviceController.RemoteServices;
using VELRITIX.AccessDevice.DeviceController.Secure;
using VELRITIX.AccessDevice.DeviceController.Status;
using VELRITIX.AccessDevice.DeviceController.Tones;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Service.Device.Generate3DImage;
using VELRITIX.Utility.Common.Certificates;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Worker.Device.Controllers;

using Microsoft.Extensions.Caching.Memory;
using System.Security.Cryptography.X509Certificates;
namespace VELRITIX.Service.Device.Controllers
{
    public partial class DeviceController : VELRITIX.Worker.Device.Controllers.DeviceWorkerController<DeviceController>
    {
        /// <summary>
        /// This API will set the custom properties of the device
        /// </summary>
        /// <returns>Operator request task id</returns>
        /// <request type="HTTP"> {POST} </request>
        /// <request uri="/api/v3/devices/{deviceId}/setproperties"></request>
        /// <requestheader> X-Auth-Token: authorization token, has to be alphanumeric (request header)</requestheader>
        /// <requestheader>Content-Type: application/json</requestheader>
        /// <param> Request information containing information for setting properties on the device (body):  {DeviceCreateRequest} </param>
        /// <param name="viewId">Id of the view where displayed devices</param>
        /// <response code="200">Ok</response>
        /// <response code="400">Bad Request</response>
        [HttpPost("~/api/v3/devices/{viewId}/setproperties")]
        [HttpPost]
        [Versions("v0.9")]
        [Route("devices/{viewId}/general-properties")]
        [ValidateView("viewId")]
        [RoleAuthorization(UserRoles.Administrator)]
        public async Task<IActionResult> SetDevicePropertiesForView(int viewId, [FromBody] SetDevicePropertiesRequest setDevicePropertiesRequest)
        {
            // Both route templates name viewId, so the action binds it from the route value.
            logger.LogDebug("SetDevicePropertiesForView started. ViewId - {0}", viewId);
            try
            {
                if (setDevicePropertiesRequest == null || !setDevicePropertiesRequest.IsValidModel())
                {
                    string logError = "Invalid SetDevicePropertiesRequest request model";
                    logger.LogError(logError);
                    return new BadRequestObjectResult(logError);
                }

                // A password is forwarded only when its matching IsNewPasswordSet flag is true; a
                // missing flag object or a false flag clears the value, so an unchanged password
                // sent back by the client never reaches the task.
                if (setDevicePropertiesRequest.ConnectionParams != null)
                {
                    if (setDevicePropertiesRequest.ConnectionParams.IsNewPasswordSet == null || !setDevicePropertiesRequest.ConnectionParams.IsNewPasswordSet.IsNewCCRXPasswordSet)
                        setDevicePropertiesRequest.ConnectionParams.CommandCenterPassword = null;
                }

                // Each of the four password checks runs independently and only nulls its own
                // field, so one new password does not cause the others to be kept.
                if (setDevicePropertiesRequest.ConnectionParams != null)
                {
                    if (setDevicePropertiesRequest.ConnectionParams.IsNewPasswordSet == null || !setDevicePropertiesRequest.ConnectionParams.IsNewPasswordSet.IsNewLoginPasswordSet)
                        setDevicePropertiesRequest.ConnectionParams.LoginPassword = null;
                }

                if (setDevicePropertiesRequest.ConnectionParams != null)
                {
                    if (setDevicePropertiesRequest.ConnectionParams.IsNewPasswordSet == null || !setDevicePropertiesRequest.ConnectionParams.IsNewPasswordSet.IsNewSnmpv3PasswordSet)
                        setDevicePropertiesRequest.ConnectionParams.SnmpV3Password = null;
                }

                if (setDevicePropertiesRequest.ConnectionParams != null)
                {
                    if (setDevicePropertiesRequest.ConnectionParams.IsNewPasswordSet == null || !setDevicePropertiesRequest.ConnectionParams.IsNewPasswordSet.IsNewSnmpv3PrivacyPasswordSet)
                        setDevicePropertiesRequest.ConnectionParams.SnmpV3PrivacyPassword = null;
                }

                // The properties are queued as a task rather than written directly; the caller
                // receives the task id and the result arrives later.
                var taskId = await hc.CreateSetDevicePropertiesTask(viewId, RequestUserService.GetUserLogin(HttpContext.User), setDevicePropertiesRequest);
                logger.LogDebug("SetDevicePropertiesForView finished. TaskId - {0}", taskId);
                return new ObjectResult(taskId);
            }
            catch (Exception ex)
            {
                // The log prefix reads UpdateDeviceToView although this handler is
                // SetDevicePropertiesForView.
                logger.LogError(string.Concat("UpdateDeviceToView() : Exception Message ", ex.Message));
                logger.LogError(string.Concat("UpdateDeviceToView() : Exception Stack Trace ", ex.StackTrace));
                logger.LogError($"UpdateDeviceToView() : Exception Inner Exception {ex.InnerException}");
                // The body is a label key for the client to localise, not a readable message.
                return new ObjectResult("str_lbl_InternalError") { StatusCode = 500 };
            }
        }

        /// <summary>
        /// This API will update the custom Asset Number of the device
        /// </summary>
        /// <request type="HTTP"> {POST} </request>
        /// <request uri="/api/v3/devices/{deviceId}/updateassetnumber"></request>
        /// <requestheader> X-Auth-Token: authorization token, has to be alphanumeric (request header)</requestheader>
        /// <requestheader>Content-Type: application/json</requestheader>
        /// <param>assetNumber: New asset number of the device to be updated in DB (form-data) </param>
        /// <response code="200">Ok</response>
        /// <response code="400">Bad Request</response>
        /// <response code="500">Internal Server Error</response>
        [HttpPost("~/api/v3/devices/{deviceId}/updateassetnumber")]
        [HttpPost]
        [Route("devices/{deviceId}/asset-number")]
        [Produces(typeof(int?))]
        [Versions("v1.2")]
        [DeviceStatus("deviceId", true)]
        [RoleAuthorizationAttribute(UserRoles.MODERATOR)]
        public async Task<IActionResult> UpdateAssetNumber(string deviceId, [FromHeader(Name = "assetNumber")] string assetNumber)
        {
            // The device id is hashed before logging, while the asset number is logged as
            // received.
            logger.LogDebug("Updating Device assetNumber. DeviceId - {0}, assetNumber - {1}", LogProtector.Hash(deviceId), assetNumber);

            // A null asset number passes validation and is queued as is. Otherwise it is limited
            // to 15 characters, and the ASCII round trip rejects any non-ASCII character, since
            // GetBytes replaces it with '?' and the string no longer matches. For example "A1-77"
            // passes and "Ä1" fails.
            if ((assetNumber != null && assetNumber.Length > 15) ||
                (assetNumber != null && assetNumber != Encoding.ASCII.GetString(Encoding.ASCII.GetBytes(assetNumber))))
            {
                logger.LogWarning("Updating Device assetNumber failed. Invalid request parameters - assetNumber");
                return new BadRequestObjectResult("assetNumber");
            }

            try
            {
                // The asset number change is queued as a SetDeviceAssetNumber task rather than
                // written directly.
                var taskId = await hc.CreateDevicePropertiesTask(deviceId, RequestUserService.GetUserLogin(HttpContext.User), OperationType.SetDeviceAssetNumber, assetNumber);

                logger.LogDebug("UpdateAssetNumber. taskId - {0}", taskId);
                return new ObjectResult(taskId);
            }
            catch (Exception ex)
            {
                logger.LogError(string.Concat("UpdateAssetNumber() : Exception Message ", ex.Message));
                logger.LogError(string.Concat("UpdateAssetNumber() : Exception Stack Trace ", ex.StackTrace));
                logger.LogError($"UpdateAssetNumber() : Exception Inner Exception {ex.InnerException}");
                return new ObjectResult("str_lbl_InternalError") { StatusCode = 500 };
            }
        }

        /// <summary>
        /// This API will update the Device Connection Params
        /// </summary>
        /// <request type="HTTP"> {POST} </request>
        /// <request uri="/api/v3/devices/{deviceId}/connectionparams"></request>
        /// <requestheader> X-Auth-Token: authorization token, has to be alphanumeric (request header)</requestheader>
        /// <requestheader>Content-Type: application/json</requestheader>
        /// <param> Device connection params to be updated </param>
        /// <response code="200">Ok</response>
        /// <response code="400">Bad Request</response>
        /// <response code="500">Internal Server Error</response>
        [HttpPost("~/api/v3/devices/{deviceId}/connectionparams")]
        public async Task<IActionResult> UpdateDeviceConnectionParams(string deviceId, [FromBody]DeviceConnectionParams deviceConnectionParams)
        {
            logger.LogDebug("Updating Device Connection Params. DeviceId - {0}, Params - {1}", LogProtector.Hash(deviceId), deviceConnectionParams);
            try
            {
                // IsValidData decides what is acceptable; a null body is rejected before it is
                // called.
                if (deviceConnectionParams == null || !deviceConnectionParams.IsValidData())
                {
                    logger.LogWarning("Updating Device Connection Params failed. Invalid request params");
                    return new BadRequestObjectResult("Invalid request params");
                }

                // This is a direct synchronous write with no task. A false result means the store
                // did not update, and it is reported as 500, not 400.
                var updated = hc.UpdateDeviceConnectionParams(deviceId, deviceConnectionParams);
                if (!updated)
                {
                    logger.LogWarning("Updating Device Connection Params failed. Updating in DB was failed");
                    return new ObjectResult("Updating was failed") { StatusCode = 500 };
                }

                logger.LogDebug("Updating Device Connection Params successful");
                return new OkResult();
            }
            catch (Exception ex)
            {
                logger.LogError(string.Concat("UpdateDeviceConnectionParams() : Exception Message ", ex.Message));
                logger.LogError(string.Concat("UpdateDeviceConnectionParams() : Exception Stack Trace ", ex.StackTrace));
                logger.LogError($"UpdateDeviceConnectionParams() : Exception Inner Exception {ex.InnerException}");

                return new ObjectResult("str_lbl_InternalError") { StatusCode = 500 };
            }
        }

        /// <summary>
        /// This API will update the custom Description of the device
        /// </summary>
        /// <request type="HTTP"> {POST} </request>
        /// <request uri="/api/v3/devices/{deviceId}/updatedescription"></request>
        /// <requestheader> X-Auth-Token: authorization token, has to be alphanumeric (request header)</requestheader>
        /// <requestheader>Content-Type: application/json</requestheader>
        /// <param>description: New description of the device to be updated in DB (form-data) </param>
        /// <response code="200">Ok</response>
        /// <response code="400">Bad Request</response>
        /// <response code="500">Internal Server Error</response>
        [HttpPost("~/api/v3/devices/{deviceId}/updatedescription")]
        public async Task<IActionResult> UpdateDeviceDescription(string deviceId, [FromHeader(Name = "description")] string description)
        {
            logger.LogDebug("Updating Device Description. DeviceId - {0}, description - {1}", LogProtector.Hash(deviceId), description);

            // The description is only length-checked at 256 characters; unlike location and asset
            // number, non-ASCII text is accepted. A null description passes and is written.
            if (description != null && description.Length > 256)
            {
                logger.LogWarning("Updating Device Description failed. Invalid request parameters - description");
                return new BadRequestObjectResult("description");
            }

            try
            {
                // The description is saved directly instead of being queued as a task, so the
                // response is 200 with no task id.
                var updated = hc.UpdateDeviceDescription(deviceId, description);
                if (!updated)
                {
                    logger.LogWarning("Updating Device Description failed. Updating in DB was failed");
                    return new ObjectResult("Updating was failed") { StatusCode = 500 };
                }

                logger.LogDebug("Updating Device Description successful");
                return new OkResult();
            }
            catch (Exception ex)
            {
                logger.LogError(string.Concat("UpdateDeviceDescription() : Exception Message ", ex.Message));
                logger.LogError(string.Concat("UpdateDeviceDescription() : Exception Stack Trace ", ex.StackTrace));
                logger.LogError($"UpdateDeviceDescription() : Exception Inner Exception {ex.InnerException}");

                return new ObjectResult("str_lbl_InternalError") { StatusCode = 500 };
            }
        }

        /// <summary>
        /// This API will update the Device Location
        /// </summary>
        /// <request type="HTTP"> {POST} </request>
        /// <request uri="/api/v3/devices/{deviceId}/updatelocation"></request>
        /// <requestheader> X-Auth-Token: authorization token, has to be alphanumeric (request header)</requestheader>
        /// <requestheader>Content-Type: application/json</requestheader>
        /// <param>location: New Location of the device to be updated in DB (form-data) </param>
        /// <response code="200">Ok</response>
        /// <response code="400">Bad Request</response>
        /// <response code="500">Internal Server Error</response>
        [HttpPost("~/api/v3/devices/{deviceId}/updatelocation")]
        [HttpPost]
        [Route("devices/{deviceId}/location")]
        [Produces(typeof(int?))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId", true)]
        [RoleAuthorizationAttribute(UserRoles.MODERATOR)]
        public async Task<IActionResult> UpdateLocation(string deviceId, [FromHeader(Name = "location")] string location)
        {
            // The log template says description but the value logged is the location.
            logger.LogDebug("Updating Device Location. DeviceId - {0}, description - {1}", LogProtector.Hash(deviceId), location);

            // The same rules as the asset number apply with a 256-character limit: null passes,
            // and any non-ASCII character fails the round-trip comparison.
            if ((location != null && location.Length > 256) ||
                (location != null && location != Encoding.ASCII.GetString(Encoding.ASCII.GetBytes(location))))
            {
                logger.LogWarning("Updating Device Location failed. Invalid request parameters - location");
                return new BadRequestObjectResult("location");
            }

            try
            {
                // The location is queued as a SetDeviceLocation task and the task id is returned.
                var taskId = await hc.CreateDevicePropertiesTask(deviceId, RequestUserService.GetUserLogin(HttpContext.User), OperationType.SetDeviceLocation, location);

                logger.LogDebug("UpdateLocation. taskId - {0}", taskId);
                return new ObjectResult(taskId);
            }
            catch (Exception ex)
            {
                logger.LogError(string.Concat("UpdateLocation() : Exception Message ", ex.Message));
                logger.LogError(string.Concat("UpdateLocation() : Exception Stack Trace ", ex.StackTrace));
                logger.LogError($"UpdateLocation() : Exception Inner Exception {ex.InnerException}");
                return new ObjectResult("str_lbl_InternalError") { StatusCode = 500 };
            }
        }

        /// <summary>
        /// This API will update the Device Tags
        /// </summary>
        /// <request type="HTTP"> {POST} </request>
        /// <request uri="/api/v3/devices/{deviceId}/updatedevicetags"></request>
        /// <requestheader> X-Auth-Token: authorization token, has to be alphanumeric (request header)</requestheader>
        /// <requestheader>Content-Type: application/json</requestheader>
        /// <param>tags: New Tags of the device to be updated in DB with a single comma separator delimiting all tags. (form-data) </param>
        /// <response code="200">Ok</response>
        /// <response code="400">Bad Request</response>
        /// <response code="500">Internal Server Error</response>
        [HttpPost("~/api/v3/devices/{deviceId}/updatedevicetags")]
        public async Task<IActionResult> UpdateDeviceTags(string deviceId, [FromBody] DeviceTags deviceTags)
        {
            logger.LogDebug("Updating Device Tags. DeviceId - {0}, Params - {1}", LogProtector.Hash(deviceId), deviceTags);
            try
            {
                // Tags arrive as a JSON body, not a header, and are validated by
                // DeviceTags.IsValidData.
                if (deviceTags == null || !deviceTags.IsValidData())
                {
                    logger.LogWarning("Updating Device Tags failed. Invalid request model");
                    return new BadRequestObjectResult("Invalid request params");
                }

                // startByte is passed to UpdateDeviceTags as is; its meaning is decided there.
                int startByte = 2;
                // Tags are written directly and the result is reported as 200 or 500.
                var updated = hc.UpdateDeviceTags(deviceId, deviceTags.Tags, startByte);
                if (!updated)
                {
                    logger.LogWarning("Updating Device Tags failed. Updating in DB was failed");
                    return new ObjectResult("Updating was failed") { StatusCode = 500 };
                }

                logger.LogDebug("Updating Device Tags successful");
                return new OkResult();
            }
            catch (Exception ex)
            {
                logger.LogError(string.Concat("UpdateDeviceTags() : Exception Message ", ex.Message));
                logger.LogError(string.Concat("UpdateDeviceTags() : Exception Stack Trace ", ex.StackTrace));
                logger.LogError($"UpdateDeviceTags() : Exception Inner Exception {ex.InnerException}");

                return new ObjectResult("str_lbl_InternalError") { StatusCode = 500 };
            }
        }
    }
}
