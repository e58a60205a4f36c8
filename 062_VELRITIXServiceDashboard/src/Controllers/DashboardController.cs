/*
 * Exposes dashboard statistics as HTTP GET endpoints. Each endpoint delegates to the injected
 * IDashboardService and turns its result or exception into an HTTP response. Every action builds
 * an ObjectResult in a local, returns it from the try or from a catch, and logs the final status
 * code in a finally block that reads that same local. Argument errors raised by the service's
 * range checks become 400 responses naming the parameter, view errors become 404 or 400, and
 * anything else becomes a 500 carrying the exception message. The toner endpoint also rewrites
 * negative toner codes before returning them.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Service.Dashboard.Services.Abstract;
using VELRITIX.Utility.DomainModel.Dashboard;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using VELRITIX.Utility.DomainModel.DeviceList.Exceptions;
using OBROVIK.Utility.DomainModel.Exceptions;
using Microsoft.AspNetCore.Authorization;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace VELRITIX.Service.Dashboard.Controllers
{
    /// <summary>
    /// [Authorize] demands an authenticated caller, and RoleAuthorization adds the
    /// UserRoles.WebUser requirement. Routes are built from DashboardServiceDescriptor. Any
    /// exception that leaves an action goes past the action's own handlers to the MVC pipeline and
    /// its filters.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(DashboardServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(DashboardController))]
    [RoleAuthorization(UserRoles.WebUser)]
    public sealed class DashboardController : Controller
    {
        private readonly IDashboardService _dashboardService;
        private readonly ILogger<DashboardController> _logger;

        /// <summary>
        /// Both dependencies are required. A null for either fails construction at once with
        /// ArgumentNullException, rather than failing later inside an action.
        /// </summary>
        public DashboardController(IDashboardService dashboardService, ILogger<DashboardController> logger)
        {
            if (dashboardService == null)
            {
                throw new ArgumentNullException(nameof(dashboardService));
            }

            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }

            _dashboardService = dashboardService;
            _logger = logger;
        }

        /// <summary>
        /// Takes no arguments, so the service has nothing to validate and only the catch-all path
        /// can fail.
        /// </summary>
        [HttpGet]
        [Route("tasks/statistics")]
        [Produces(typeof(TaskStaticticsInformation))]
        [VersionsAttribute(new string[] { "v0.9" })]
        public IActionResult GetTaskStatictics()
        {
            ObjectResult response =  null;

            try
            {
                var result = _dashboardService.GetTaskStatictics();
                response = Ok(result);
                return response;
            }
            catch (Exception ex)
            {
                // This runs before the generic 500 is built. If the helper throws, control leaves
                // the catch block at once: no response is assigned, nothing is logged here, and
                // the exception propagates out of the action.
                ExceptionsHelper.ThrowIfDatabaseNotAvaileble(ex);

                // The 500 body carries only a fixed prefix plus the exception message. The full
                // exception text, including its stack trace, goes only to the error log.
                response = new ObjectResult("Cannot get task statistics. " + ex.Message) {StatusCode = 500};
                _logger.LogError($"GetTaskStatictics() has failed. Exception: {ex}");
                return response;
            }
            finally
            {
                // This null check covers the path where the helper above threw and response was
                // never assigned. The later actions assign response on every path, including their
                // catch-all, so they read the status code directly.
                if (response != null)
                {
                    _logger.LogDebug( $"GetTaskStatictics() finished with {response.StatusCode} status code." );
                }
            }
        }

        /// <summary>
        /// Same shape and error handling as the task statistics action, with its own message
        /// prefix.
        /// </summary>
        [HttpGet]
        [Route("devices/status-statistics")]
        [Produces(typeof(DeviceStatusStatisticInformation))]
        [VersionsAttribute(new string[] {"v0.9"})]
        public IActionResult GetDevicesStatusStatistic()
        {
            ObjectResult response = null;

            try
            {
                var result = _dashboardService.GetDevicesStatusStatistic();
                response = Ok(result);
                return response;
            }
            catch (Exception ex)
            {
                ExceptionsHelper.ThrowIfDatabaseNotAvaileble(ex);

                response = new ObjectResult("Cannot get device status statistics. " + ex.Message) {StatusCode = 500};
                _logger.LogError($"GetDevicesStatusStatistic() has failed. Exception: {ex}");
                return response;
            }
            finally
            {
                if (response != null)
                {
                    _logger.LogDebug($"GetDevicesStatusStatistic() finished with {response.StatusCode} status code.");
                }
            }
        }

        /// <summary>
        /// Passes viewId, topRecordCount and a start date to the service. The range checks on
        /// viewId and topRecordCount live in DashboardService, not here.
        /// </summary>
        [HttpGet]
        [Route("devices/highest-cumulative-errors")]
        [Produces(typeof(IEnumerable<HighestCumulativeErrorsPerDevice>))]
        [VersionsAttribute(new string[] { "v0.9" })]
        public IActionResult GetHighestCumulativeErrorsPerDevice( [FromQuery] int viewId, [FromQuery] int topRecordCount, [FromQuery] DateTime? fromDate )
        {
            ObjectResult response = null;

            try
            {
                // fromDate is optional and defaults to one month before the server's local time.
                // DateTime.AddMonths clamps the day, so a request made on 31 March uses 28 or 29
                // February at the same time of day. Because the parameter itself is reassigned,
                // the log lines below show the substituted date.
                if (fromDate == null)
                {
                    fromDate = DateTime.Now.AddMonths(-1);
                }

                var result = _dashboardService.GetHighestCumulativeErrorsPerDevice(viewId, topRecordCount, fromDate.Value);

                response = Ok(result);
                return response;
            }
            catch (ArgumentException ex)
            {
                // ParamName names the argument the service rejected, so viewId=0 gives a 400 body
                // that starts with "Invalid viewId.". This clause must precede the catch-all,
                // since C# rejects a specific catch after a general one. It also catches
                // subclasses such as ArgumentNullException.
                response = BadRequest($"Invalid {ex.ParamName}. {ex.Message}");
                _logger.LogError($"GetHighestCumulativeErrorsPerDevice({viewId}, {topRecordCount}, {fromDate}) has failed. ArgumentException: {ex}");
                return response;
            }
            catch (ViewNotFoundException ex)
            {
                // A view that cannot be found maps to 404, with the exception's message as the
                // body.
                response = NotFound(ex.Message);
                _logger.LogError($"GetHighestCumulativeErrorsPerDevice({viewId}, {topRecordCount}, {fromDate}) has failed. ViewNotFoundException: {ex}");
                return response;
            }
            catch (EmptyViewException ex)
            {
                // Here an empty view is a 400, while the per-model endpoints below answer
                // EmptyViewException with 404.
                response = BadRequest(ex.Message);
                _logger.LogError($"GetHighestCumulativeErrorsPerDevice({viewId}, {topRecordCount}, {fromDate}) has failed. EmptyViewException: {ex}");
                return response;
            }
            catch (Exception  ex)
            {
                // Any other failure ends as a 500. Unlike the two statistics actions, this one
                // does not consult ExceptionsHelper first.
                response = new ObjectResult("Cannot get highest cumulative errors per device. " + ex.Message) {StatusCode = 500};
                _logger.LogError($"GetHighestCumulativeErrorsPerDevice({viewId}, {topRecordCount}, {fromDate}) has failed. Exception: {ex}");
                return response;
            }
            finally
            {
                // Every catch and the success path assign response before returning, so it is set
                // whenever this line runs.
                _logger.LogDebug($"GetHighestCumulativeErrorsPerDevice({viewId}, {topRecordCount}, {fromDate}) finished with {response.StatusCode} status code.");
            }
        }

        /// <summary>
        /// Takes the same view and count arguments and uses the same status mapping as the
        /// cumulative-errors endpoint. It has no date parameter, and an empty view gives 404
        /// instead of 400.
        /// </summary>
        [HttpGet]
        [Route("devices/fewest-remaining-days")]
        [Produces(typeof(IEnumerable<FewestRemainingDaysPerModel>))]
        [VersionsAttribute(new string[] { "v0.9" })]
        public IActionResult GetFewestRemainingDaysPerModel( [FromQuery] int viewId, [FromQuery] int topRecordCount )
        {
            ObjectResult response = null;

            try
            {
                var result = _dashboardService.GetFewestRemainingDaysPerModel(viewId, topRecordCount);
                response = Ok(result);
                return response;
            }
            catch (ArgumentException ex)
            {
                response = BadRequest($"Invalid {ex.ParamName}. {ex.Message}");
                _logger.LogError($"GetFewestRemainingDaysPerModel({viewId}, {topRecordCount}) has failed. ArgumentException: {ex}");
                return response;
            }
            catch (ViewNotFoundException ex)
            {
                response = NotFound(ex.Message);
                _logger.LogError($"GetFewestRemainingDaysPerModel({viewId}, {topRecordCount}) has failed. ViewNotFoundException: {ex}");
                return response;
            }
            catch (EmptyViewException ex)
            {
                response = NotFound(ex.Message);
                _logger.LogError($"GetFewestRemainingDaysPerModel({viewId}, {topRecordCount}) has failed. EmptyViewException: {ex}");
                return response;
            }
            catch (Exception  ex)
            {
                response = new ObjectResult("Cannot get fewest remaining days per model. " + ex.Message) {StatusCode = 500};
                _logger.LogError($"GetFewestRemainingDaysPerModel({viewId}, {topRecordCount}) has failed. Exception: {ex}");
                return response;
            }
            finally
            {
                _logger.LogDebug($"GetFewestRemainingDaysPerModel({viewId}, {topRecordCount}) finished with {response.StatusCode} status code.");
            }
        }

        /// <summary>
        /// Same arguments and status mapping as the remaining-days endpoint, but the toner levels
        /// in the result are rewritten by Map before the 200 response is built.
        /// </summary>
        [HttpGet]
        [Route("devices/lowest-toner-percentage")]
        [Produces(typeof(IEnumerable<LowestTonerPercentagePerModel>))]
        [VersionsAttribute(new string[] { "v0.9" })]
        public IActionResult GetLowestTonerPercentagePerModel( [FromQuery] int viewId, [FromQuery] int topRecordCount )
        {
            ObjectResult response = null;

            try
            {
                var result = _dashboardService.GetLowestTonerPercentagePerModel(viewId, topRecordCount);
                // This sets TonerLevel on each item of the returned sequence, and Ok then wraps
                // that same sequence object.
                Map(result);
                response = Ok(result);
                return response;
            }
            catch (ArgumentException ex)
            {
                response = BadRequest($"Invalid {ex.ParamName}. {ex.Message}");
                // The error logs in this action omit viewId and topRecordCount; only the final
                // debug line records them.
                _logger.LogError($"GetLowestTonerPercentagePerModel() has failed. ArgumentException: {ex}");
                return response;
            }
            catch (ViewNotFoundException ex)
            {
                response = NotFound(ex.Message);
                _logger.LogError($"GetLowestTonerPercentagePerModel() has failed. ViewNotFoundException: {ex}");
                return response;
            }
            catch (EmptyViewException ex)
            {
                response = NotFound(ex.Message);
                _logger.LogError($"GetLowestTonerPercentagePerModel() has failed. EmptyViewException: {ex}");
                return response;
            }
            catch (Exception  ex)
            {
                _logger.LogError($"GetLowestTonerPercentagePerModel() has failed. Exception: {ex}");
                response = new ObjectResult("Cannot get lowest toner percentage per model. " + ex.Message) {StatusCode = 500};
                return response;
            }
            finally
            {
                _logger.LogDebug($"GetLowestTonerPercentagePerModel({viewId}, {topRecordCount}) finished with {response.StatusCode} status code.");
            }
        }

        /// <summary>
        /// Applies the single-value mapping to every item's TonerLevel. A null or empty sequence
        /// returns at once, untouched.
        /// </summary>
        private static void Map(IEnumerable<LowestTonerPercentagePerModel> tonerLevel)
        {
            if (tonerLevel == null || !tonerLevel.Any()) return;

            foreach (var t in tonerLevel)
            {
                t.TonerLevel = Map(t.TonerLevel);
            }
        }

        /// <summary>
        /// Translates toner codes. Null, -1 and -3 become null, and -2 becomes 5. Every other
        /// value, including 0 and any other negative, passes through unchanged. For example, -2
        /// returns 5, 40 stays 40, and -4 stays -4.
        /// </summary>
        private static int? Map(int? tonerLevel)
        {
            if (tonerLevel == null || tonerLevel == -1 || tonerLevel == -3)
                return null;

            if (tonerLevel == -2)
                return 5;

            return tonerLevel;
        }


        /// <summary>
        /// Same arguments, validation and status mapping as the remaining-days endpoint, including
        /// 404 for an empty view.
        /// </summary>
        [HttpGet]
        [Route("devices/highest-counters")]
        [Produces(typeof(IEnumerable<HighestDeviceCountersPerModel>))]
        [VersionsAttribute(new string[] { "v0.9" })]
        public IActionResult GetHighestDeviceCountersPerModel( [FromQuery] int viewId, [FromQuery] int topRecordCount )
        {
            ObjectResult response = null;
            try
            {
                var result = _dashboardService.GetHighestDeviceCountersPerModel(viewId, topRecordCount);
                response = Ok(result);
                return response;
            }
            catch (ArgumentException ex)
            {
                response = BadRequest($"Invalid {ex.ParamName}. {ex.Message}");
                _logger.LogError($"GetHighestDeviceCountersPerModel({viewId}, {topRecordCount}) has failed. ArgumentException: {ex}");
                return response;
            }
            catch (ViewNotFoundException ex)
            {
                response = NotFound(ex.Message);
                _logger.LogError($"GetHighestDeviceCountersPerModel({viewId}, {topRecordCount}) has failed. ViewNotFoundException: {ex}");
                return response;
            }
            catch (EmptyViewException ex)
            {
                response = NotFound(ex.Message);
                _logger.LogError($"GetHighestDeviceCountersPerModel({viewId}, {topRecordCount}) has failed. EmptyViewException: {ex}");
                return response;
            }
            catch (Exception ex)
            {
                response = new ObjectResult("Cannot get highest device counters per model. " + ex.Message) { StatusCode = 500 };
                _logger.LogError($"GetHighestDeviceCountersPerModel({viewId}, {topRecordCount}) has failed. Exception: {ex}");
                return response;
            }
            finally
            {
                _logger.LogDebug($"GetHighestDeviceCountersPerModel({viewId}, {topRecordCount}) finished with {response.StatusCode} status code.");
            }
        }

        /// <summary>
        /// Takes only a message count. No view exceptions are handled: ArgumentException maps to
        /// 400 and everything else to 500.
        /// </summary>
        [HttpGet]
        [Route("notifications")]
        [Produces(typeof(IEnumerable<Notification>))]
        [VersionsAttribute(new string[] { "v0.9" })]
        private IActionResult GetNotifications([FromQuery] int topMessageCount)
        {
            ObjectResult response = null;
            try
            {
                var result = _dashboardService.GetNotifications(topMessageCount);
                response = Ok(result);
                return response;
            }
            catch (ArgumentException ex)
            {
                response = BadRequest($"Invalid {ex.ParamName}. {ex.Message}");
                _logger.LogError($"GetNotifications({topMessageCount}) has failed. ArgumentException: {ex}");
                return response;
            }
            catch (Exception ex)
            {
                _logger.LogError($"GetNotifications({topMessageCount}) has failed. Exception: {ex}");
                response = new ObjectResult("Cannot get notifications. " + ex.Message) { StatusCode = 500 };
                return response;
            }
            finally
            {
                _logger.LogDebug($"GetNotifications({topMessageCount}) finished with {response.StatusCode} status code.");
            }
        }
    }
}
