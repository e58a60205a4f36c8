/*
 * Collects and packages logs across the cluster and sends halt or restart calls to instances. Logs
 * of the instance that handles the call are read through ILogRetriever and zipped in memory, while
 * logs of other instances are fetched over HTTP from each one's replica port and kept as returned.
 * Every per-instance zip then becomes an entry named after its instance id in one master zip. Stop
 * and restart post to each instance's master port, and only stop also passes the ids to the data
 * access.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Clustering;
using OBROVIK.Utility.DomainModel.Clustering;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Service.Clustering.Models;
using OBROVIK.Utility.Common.Compression;
using OBROVIK.Utility.Common.Compression.Abstract;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Linq;
using System;
using System.IO;
using System.Net;
using System.Net.Http;

namespace OBROVIK.Service.Clustering.Services;

/// <summary>
/// Defines the <see cref="ClusteringService" />
/// </summary>
public class ClusteringService : IClusteringService {
    /// <summary>
    /// Defines the clusteringDataAccess
    /// </summary>
    private IClusteringDataAccess clusteringDataAccess;

    /// <summary>
    /// Defines the instanceManager
    /// </summary>
    private IInstanceManager instanceManager;

    /// <summary>
    /// Defines the logRetriever
    /// </summary>
    private ILogRetriever logRetriever;

    /// <summary>
    /// Defines the logger
    /// </summary>
    private ILogger<IClusteringService> logger;

    /// <summary>
    /// Initializes a new instance of the <see cref="ClusteringService"/> class.
    /// </summary>
    /// <param name="logger">The logger<see cref="ILogger{IClusteringService}"/></param>
    /// <param name="dataAccess">The dataAccess<see cref="IClusteringDataAccess"/></param>
    public ClusteringService(ILogger<IClusteringService> logger, IClusteringDataAccess dataAccess, IInstanceManager instanceManager,
                                ILogRetriever logRetriever) {
        this.logger = logger;
        this.clusteringDataAccess = dataAccess;
        this.instanceManager = instanceManager;
        this.logRetriever = logRetriever;
    }

    /// <summary>
    /// The DownloadInstanceLogs
    /// </summary>
    /// <param name="request">The request<see cref="DownloadInstanceLogsRequest"/></param>
    /// <returns>The <see cref="FileStreamResult"/></returns>
    public FileStreamResult DownloadInstanceLogs(DownloadInstanceLogsRequest request) {
        logger.LogDebug($"ClusteringService.DownloadInstanceLogs for instance ids {string.Join(", ", request.Instances)}");
        List<LogZip> zippedLogs = new List<LogZip>();

        // check if logs from this instance are requested
        if (request.Instances.Contains(this.instanceManager.InstanceID)) {
            logger.LogDebug($"ClusteringService.DownloadInstanceLogs downloading instance logs for *this* instance {this.instanceManager.InstanceID}");
            IEnumerable<LogFile> instanceLogs = GetCurrentInstanceLogs(request.LastN);
            LogZip instanceZip = new LogZip {
                InstanceId = this.instanceManager.InstanceID,
                ZippedLogs = GetZippedLogs(instanceLogs)
            };
            zippedLogs.Add(instanceZip);
            // Reassigned to a deferred filter, so later enumerations skip the current id and B is
            // not fetched again over HTTP.
            request.Instances = request.Instances.Where(IsAnotherInstance);
        }

        IList<InstanceInfo> otherInstances = new List<InstanceInfo>();
        // The data access is queried only when ids remain; if none do, the loop is skipped and the
        // master zip holds just the local entry, or nothing.
        if (request.Instances.Count() > 0) {
            otherInstances = clusteringDataAccess.GetInstanceInfo(request.Instances).ToList();
        }
        foreach (InstanceInfo instance in otherInstances) {
            logger.LogDebug($"ClusteringService.DownloadInstanceLogs requesting {instance.InstanceId} for logs");
            string requestUrl = ClusteringRoutes.GetInstanceDownloadUrl(instance.Protocol, instance.IpAddress, instance.ReplicaPort, request.LastN);
            Stream streamResult = null;
            try {
                HttpResponseMessage response = PostHelper.GetRequestAsStream(requestUrl).Result;
                // A non-OK status is thrown into the catch below, so it gets the same log-and-skip
                // handling as a network failure.
                if (response.StatusCode != HttpStatusCode.OK) {
                    throw new Exception($"Bad request from {requestUrl}");
                }
                streamResult = response.Content.ReadAsStreamAsync().Result;
            } catch (Exception ex) {
                logger.LogError(ex, $"ClusteringService.DownloadInstanceLogs failed to retrieve logs for instance {instance.InstanceId}");
                // One unreachable instance does not fail the download; its entry is left out and
                // the rest are still packaged.
                continue;
            }

            // The remote body is stored as returned and becomes a nested entry of the master zip
            // without being rezipped.
            zippedLogs.Add(new LogZip() { InstanceId = instance.InstanceId, ZippedLogs = streamResult });
            logger.LogDebug($"ClusteringService.DownloadInstanceLogs logs retrieved for instance {instance.InstanceId}");
        }
        return new FileStreamResult(GetZipPackage(zippedLogs), "application/zip");
    }

    /// <summary>
    /// The DownloadCurrentInstanceLogs
    /// </summary>
    public FileStreamResult DownloadCurrentInstanceLogs(int lastNLogs) {
        logger.LogDebug($"ClusteringService.DownloadCurrentInstanceLogs downloading last {lastNLogs} for *this* instance");
        IEnumerable<LogFile> instanceLogs = this.logRetriever.GetLogs(lastNLogs);
        return new FileStreamResult(GetZippedLogs(instanceLogs), "application/zip");
    }

    /// <summary>
    /// The GetInstanceList
    /// </summary>
    /// <returns>The <see cref="InstanceListResponse"/></returns>
    public InstanceListResponse GetInstancelist() {
        logger.LogDebug($"ClusteringService.GetInstanceList getting instance list");
        IEnumerable<InstanceInfo> instances = this.clusteringDataAccess.GetInstanceList();
        return new InstanceListResponse() {
            Instances = instances
        };
    }

    /// <summary>
    /// The HaltInstance
    /// </summary>
    /// <param name="request">The request<see cref="HaltInstanceRequest"/></param>
    public bool HaltInstance(HaltInstanceRequest request, bool restart) {
        logger.LogDebug($"ClusteringService.HaltInstances for instance ids {string.Join(", ", request.InstanceIds)}");
        IEnumerable<InstanceInfo> instances = this.clusteringDataAccess.GetInstanceInfo(request.InstanceIds);
        // Example URL for stop: {Protocol}://{IpAddress}:{MasterPort}/service-registry/shutdown,
        // built from each stored instance; the master port is used here, whereas log downloads use
        // the replica port.
        IEnumerable<string> urls = restart
            ? instances.Select(n => $"{n.Protocol}://{n.IpAddress}:{n.MasterPort}/service-registry/restart")
            : instances.Select(n => $"{n.Protocol}://{n.IpAddress}:{n.MasterPort}/service-registry/shutdown");
        foreach (string url in urls) {
            logger.LogDebug($"ClusteringService.HaltInstances sending halt request to instance {url}");
            // Called once per instance, in list order.
            PostHelper.PostRequest(url);
        }
        // delete halted instances from db
        if (!restart) {
            logger.LogDebug($"ClusteringService.HaltInstances deleting instances {string.Join(", ", request.InstanceIds)}");
            // For stop, the method's result is what the data access returns for the requested ids,
            // called with removeFromCluster set to false.
            return clusteringDataAccess.HaltInstance(request.InstanceIds, removeFromCluster: false);
        }
        // A restart reports true once the loop over all URLs has finished.
        return true;
    }

    /// <summary>
    /// The GetZippedLogs
    /// </summary>
    /// <param name="logs">The logs<see cref="IEnumerable{LogFile}"/></param>
    /// <returns>The <see cref="Stream"/></returns>
    private Stream GetZippedLogs(IEnumerable<LogFile> logs) {
        logger.LogDebug($"ClusteringService.GetZippedLogs converting {logs.Count()} logs to zip stream");
        Stream zippedLogs = new MemoryStream();
        // Each log becomes an entry named by its Name and read from its Stream; the using block
        // disposes the writer before the stream is rewound.
        using (IZipWriter zipper = new FrameworkZipService()
                                                .CreateZipWriter(zippedLogs)) {
            foreach (LogFile log in logs) {
                logger.LogDebug($"ClusteringService.GetZipperLogs adding {log.Name} to zip stream");
                zipper.Add(log.Name, log.Stream);
            }
        }
        // Rewinding to 0 lets the caller read the archive from the start; left at the end, a
        // reader would see no bytes.
        zippedLogs.Position = 0;
        return zippedLogs;
    }

    /// <summary>
    /// The GetZippedPacket
    /// </summary>
    /// <param name="logs">The logs<see cref="IEnumerable{LogZip}"/></param>
    /// <returns>The <see cref="Stream"/></returns>
    private Stream GetZipPackage(IEnumerable<LogZip> logs) {
        logger.LogDebug($"ClusteringService.GetZipPackage converting {logs.Count()} zipped logs to master zip stream");
        Stream zippedLogs = new MemoryStream();
        using (IZipWriter zipper = new FrameworkZipService()
                                                .CreateZipWriter(zippedLogs)) {
            foreach (LogZip log in logs) {
                logger.LogDebug($"ClusteringService.GetZipPackage adding {log.InstanceId} logs to master zip");
                // Entry names are the instance id plus "Logs.zip", so instance A appears as
                // ALogs.zip holding that instance's own zip.
                zipper.Add($"{log.InstanceId}Logs.zip", log.ZippedLogs);
            }
        }
        zippedLogs.Position = 0;
        return zippedLogs;
    }

    /// <summary>
    /// The GetCurrentInstanceLogs
    /// </summary>
    /// <param name="lastNLogs">The lastNLogs<see cref="int?"/></param>
    /// <returns>The <see cref="IEnumerable{LogFile}"/></returns>
    private IEnumerable<LogFile> GetCurrentInstanceLogs(int? lastNLogs) {
        logger.LogDebug($"ClusteringService.GetCurrentInstanceLogs getting {lastNLogs} logs from *this* instance");
        // A null count is passed on unchanged to the log retriever.
        return this.logRetriever.GetLogs(lastNLogs);
    }

    /// <summary>
    /// if instance is not *this* instance
    /// </summary>
    /// <returns>The <see cref="bool"/></returns>
    private bool IsAnotherInstance(string instanceId) {
        // Used as the filter that drops the current instance from the requested ids; the
        // comparison is ordinal string equality.
        return instanceId != this.instanceManager.InstanceID;
    }
}
