/*
 * Fetches reserved tasks for the gateway and posts their progress through the client from the
 * adapter, using the gateway's token request and proxy. Every method reads the gateway's request
 * settings first. A null result, which means the gateway is not registered, makes each call a
 * no-op: an empty response, a null task, or no post at all.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using NetGW.Service.Gateway.Helpers;
using NetGW.Service.Gateway.Service.Abstract;
using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface;
using NetGW.Utility.DomainModel.ReservedTasks;

namespace NetGW.Service.Gateway.DORDALIXSync
{
    /// <summary>
    /// The reserved tasks of the gateway's agent in the cloud. A gateway not registered with the
    /// cloud has none.
    /// </summary>
    public class ReservedTaskClient : IReservedTaskClient
    {
        private readonly IDordalixClientAdapter adapter;
        private readonly IGatewayService gatewayService;
        private readonly ILogger<ReservedTaskClient> logger;

        public ReservedTaskClient(IDordalixClientAdapter adapter, IGatewayService gatewayService, ILogger<ReservedTaskClient> logger)
        {
            this.adapter = adapter;
            this.gatewayService = gatewayService;
            this.logger = logger;
        }

        public async Task<ReservedTaskResponse> PullReservedTasks()
        {
            var settings = gatewayService.GetClientRequestSettings();
            // The settings are read on every call rather than kept in a field.
            if (settings == null)
            {
                logger.LogDebug("PullReservedTasks(): the gateway is not registered");
                return new ReservedTaskResponse();
            }

            // Callers never get null here, because a null reply from the client also becomes an
            // empty response.
            return await adapter.GetClient().GetReservedTasks(settings.AccessTokenRequest, gatewayService.GetProxy()) ?? new ReservedTaskResponse();
        }

        public async Task<ReservedTask> PullReservedTask(string taskId)
        {
            var settings = gatewayService.GetClientRequestSettings();
            // Unlike PullReservedTasks, this returns null both when the gateway is unregistered
            // and when the client returns null.
            return settings == null ? null : await adapter.GetClient().GetReservedTask(taskId, settings.AccessTokenRequest, gatewayService.GetProxy());
        }

        public async Task PostReservedTaskProgress(string reservedTaskId, List<ReservedTaskProgress> progresses)
        {
            var settings = gatewayService.GetClientRequestSettings();
            // An unregistered gateway drops the progress with no log or error, and the bool the
            // client returns is not checked.
            if (settings != null)
            {
                await adapter.GetClient().PostReservedTaskProgress(reservedTaskId, progresses, settings.AccessTokenRequest, gatewayService.GetProxy());
            }
        }
    }
}
