/*
 * Contract the clustering controller calls for instance listing, halting and log downloads.
 */
using OBROVIK.Utility.DomainModel.Clustering;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace OBROVIK.Service.Clustering.Services;
/// <summary>
/// Defines the <see cref="IClusteringService" />
/// </summary>
public interface IClusteringService {

    /// <summary>
    /// Gets the Instance List
    /// </summary>
    /// <returns>The <see cref="InstanceListResponse"/></returns>
    InstanceListResponse GetInstancelist();
    /// <summary>
    /// restart chooses restart over shutdown.
    /// </summary>
    bool HaltInstance(HaltInstanceRequest request, bool restart);

    /// <summary>
    /// Returns a zip of per-instance zips.
    /// </summary>
    FileStreamResult DownloadInstanceLogs(DownloadInstanceLogsRequest request);
    /// <summary>
    /// Zips only this instance's logs.
    /// </summary>
    FileStreamResult DownloadCurrentInstanceLogs(int lastNLogs);
}
