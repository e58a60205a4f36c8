/*
 * Exposes the clustering API as an authorized controller: listing instances, stopping or
 * restarting them, and downloading logs either from a chosen set of instances or from the instance
 * that receives the call. Each action logs at debug level and hands the work to
 * IClusteringService. The controller itself adds only the current instance id to the list response
 * and the download headers to zip results. Stop and restart share one service method, told apart
 * by a boolean.
 */
using OBROVIK.Service.Clustering.Services;
using OBROVIK.Utility.Clustering;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Clustering;
using OBROVIK.Utility.Common.Filters;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;

namespace OBROVIK.Service.Clustering.Controllers;

/// <summary>
/// Defines the <see cref="ClusteringController" />
/// </summary>
[Authorize]
[ApplicationRoute(typeof(ClusteringServiceDescriptor))]
[UnhandledExceptionFilter(typeof(ClusteringController))]
public class ClusteringController : Controller {
    /// <summary>
    /// Defines the _log
    /// </summary>
    private readonly ILogger<ClusteringController> _log;

    /// <summary>
    /// Defines the clusteringService
    /// </summary>
    private IClusteringService clusteringService;

    /// <summary>
    /// Defines the instanceManaer
    /// </summary>
    private IInstanceManager instanceManager;

    /// <summary>
    /// Initializes a new instance of the <see cref="ClusteringController"/> class.
    /// </summary>
    /// <param name="log">The log<see cref="ILogger{ClusteringController}"/></param>
    /// <param name="service">The service<see cref="IClusteringService"/></param>
    public ClusteringController(ILogger<ClusteringController> log, IClusteringService service, IInstanceManager instanceManager) {
        this._log = log;
        this.clusteringService = service;
        this.instanceManager = instanceManager;
    }

    /// <summary>
    /// Gets the CLuster Instance List
    /// </summary>
    /// <returns></returns>
    [HttpGet, Route("instances")]
    [Produces(typeof(InstanceListResponse))]
    [Versions(new[] { "v0.9" })]
    public IActionResult GetInstanceList() {
        _log.LogDebug($"ClusteringController.GetInstanceList(): Getting the instance list");
        InstanceListResponse response = clusteringService.GetInstancelist();
        // The list comes from stored instance data, so the answering instance's own id is stamped
        // on the response, letting the caller pick it out of the list.
        response.CurrentInstanceId = instanceManager.InstanceID;
        return new OkObjectResult(response);
    }

    /// <summary>
    /// halt selected service instance
    /// </summary>
    /// <param name="request">The request<see cref="HaltInstanceRequest"/></param>
    [HttpPost, Route("stop-instances")]
    [Produces(typeof(bool))]
    [Versions(new[] { "v0.9" })]
    public IActionResult StopInstances([FromBody] HaltInstanceRequest request) {
        _log.LogDebug($"ClusteringController.StopInstances for instance ids {string.Join(", ", request.InstanceIds)}");
        // false means shutdown; in this case the service also updates stored instance data, and
        // the boolean it returns is sent back with a 200 status.
        return new OkObjectResult(clusteringService.HaltInstance(request, false));
    }

    /// <summary>
    /// restart selected service instance
    /// </summary>
    /// <param name="request">The request<see cref="HaltInstanceRequest"/></param>

    [HttpPost, Route("restart-instances")]
    [Produces(typeof(bool))]
    [Versions(new[] { "v0.9" })]
    public IActionResult RestartInstances([FromBody] HaltInstanceRequest request) {
        _log.LogDebug($"ClusteringController.RestartInstances for instance ids {string.Join(", ", request.InstanceIds)}");
        // true means restart: each instance receives a restart request, and the service returns
        // true without touching stored instance data.
        return new OkObjectResult(clusteringService.HaltInstance(request, true));
    }

    /// <summary>
    /// Downlnoad logs for instances of the cluster
    /// </summary>
    /// <param name="request">The request<see cref="DownloadInstanceLogsRequest"/></param>
    /// <returns>The <see cref="FileStreamResult"/></returns>
    [HttpPost, Route("download-logs")]
    [Produces(typeof(FileStreamResult))]
    [Versions(new[] { "v0.9" })]
    [IgnoreAntiforgeryToken]
    public IActionResult DownloadInstanceLogs([FromBody] DownloadInstanceLogsRequest request) {
        _log.LogDebug($"ClusteringController.DownloadInstanceLogs for instance ids {string.Join(", ", request.Instances)}");
        var zip = clusteringService.DownloadInstanceLogs(request);
        // The cookie is set on path / next to the attachment header; both are written before the
        // returned result sends the zip body.
        Response.Headers["Set-Cookie"] = "filedownload=true; path=/";
        // The result carries no download name of its own, so the attachment file name is set here:
        // the current UTC date formatted with the shown pattern, followed by "logs.zip".
        Response.Headers["Content-Disposition"] = string.Format("attachment; filename={0}", DateTime.UtcNow.ToString("ddMMyyy")+"logs.zip");
        return zip;
    }

    /// <summary>
    /// Downlnoad logs for the current instance
    /// </summary>
    /// <param name="lastNLogs">The lastNLogs<see cref="int"/></param>
    /// <returns>The <see cref="FileStreamResult"/></returns>
    [HttpGet, Route("download-logs-instance")]
    [Produces(typeof(FileStreamResult))]
    [Versions(new[] { "v0.9" })]
    [Authorize]
    public IActionResult DownloadCurrentInstanceLogs([FromQuery] int lastNLogs) {
        // lastNLogs binds from the query string; when it is absent it takes the int default of 0,
        // which is passed unchanged to the log retriever.
        _log.LogDebug($"ClusteringController.DownloadCurrentInstance last {lastNLogs} logs");
        FileStreamResult zip = clusteringService.DownloadCurrentInstanceLogs(lastNLogs);
        Response.Headers["Set-Cookie"] = "filedownload=true; path=/";
        Response.Headers["Content-Disposition"] = string.Format("attachment; filename={0}", "TEST.zip");
        return zip;
    }
}
