/*
 * Reacts to application events for the device import. When a finished task reports the
 * ImportMinezoDevices operation, it sends a restart request to the service registry. The registry
 * client is resolved lazily from the IoC container on first use. The restart request is fired
 * without being awaited, so event handling returns before the HTTP call completes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.Service.ImportMinezo.Service.Abstract;
using VELRITIX.Utility.DomainModel.ImportMinezo;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Communication;
using OBROVIK.Utility.DomainModel.DataConvertion;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.EventBase;
using OBROVIK.Utility.EventBase.Controllers;
using OBROVIK.Utility.FileStorage.Service.Abstract;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;

namespace VELRITIX.Service.ImportMinezo.Controller
{
    /// <summary>
    /// Event controller, responsible for reacting to events of the device import
    /// </summary>
    [ApplicationRoute(typeof(ImportMinezoDescriptior))]
    [UnhandledExceptionFilter(typeof(ImportMinezoEventController))]
    public class ImportMinezoEventController : EventDependendController<ImportMinezoEventController>
    {
        private IRegistryClient RegistryClient => RegistryClientPool.Value;

        /// <summary>
        /// Resolved from the container only when RegistryClient is first read, not when the
        /// controller is constructed.
        /// </summary>
        private readonly Lazy<IRegistryClient> RegistryClientPool = IoC.Instance().GetLazy<IRegistryClient>();

        /// <summary>
        /// Constructor
        /// </summary>
        public ImportMinezoEventController(ILogger<ImportMinezoEventController> logger)
            : base(logger)
        {
        }

        /// <summary>
        /// Only a TaskFinished event whose operation types include ImportMinezoDevices triggers a
        /// registry restart; every other event is ignored.
        /// </summary>
        protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
        {
            if (applicationEvent.EventType != ApplicationEventType.TaskFinished)
            {
                return;
            }
            // EventArgs.Value holds the JSON of a task-finished model, and its OperationTypes list
            // decides whether the controller reacts.
            var eventArgs = JsonConvert.DeserializeObject<PersisTaskFinishedEventModel>(applicationEvent.EventArgs.Value);
            if (eventArgs.OperationTypes.Contains(OperationType.ImportMinezoDevices))
            {
                // Discarding the task means any failure of the restart call is not observed here,
                // and the handler returns at once.
                _ = RestartServiceRegistry();
            }
        }

        private async Task RestartServiceRegistry()
        {
            // Builds the URL from the registry host and passes restartOtherMasters=true to the
            // registry's restart endpoint.
            var resultRestartServiceRegistry = await PostHelper.PostRequest($"{RegistryClient.RegistryHostURL}/service-registry/restart?restartOtherMasters=true");
            // Only a 200 response is logged, and any other status passes without a log entry.
            if (resultRestartServiceRegistry.StatusCode == System.Net.HttpStatusCode.OK)
                _logger.LogDebug("ImportMinezoWorkerService: Request has been successfully sent");
        }
    }
}
