using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.EventBase;
using OBROVIK.Utility.Ioc;
using VELRITIX.Manager.Rule.EventHandler.Abstract;
using VELRITIX.Manager.Rule.Service.Abstract;

namespace OBROVIK.Manager.Rule.EventHandler.Abstract
{
    /// <summary>
    /// Base of the handlers of application events in the rule manager. Depending on the handler,
    /// the event is passed on to the services subscribed to it (service notice) and the tasks it
    /// triggers are started on the targets the handler takes from the event.
    /// </summary>
    /// <typeparam name="TModel">The event model the handler receives.</typeparam>
    /// <typeparam name="TEventModel">The concrete event model of the handled event type.</typeparam>
    public abstract class ApplicationEventHandler<TModel, TEventModel> : IEventHandler<TModel>
        where TModel : ApplicationEventModel
        where TEventModel : ApplicationEventModel
    {
        /// <summary>Whether the subscribed services are notified of the event.</summary>
        protected abstract bool IsServiceNoticeNeeded { get; }

        /// <summary>Whether the tasks triggered by the event are started.</summary>
        protected abstract bool IsTriggerTaskNeeded { get; }

        /// <summary>The handler logger.</summary>
        protected ILogger Logger => IoC.Instance().Get<ILogger<ApplicationEventHandler<TModel, TEventModel>>>();

        /// <inheritdoc />
        public void HandleEvent(TModel model, IRuleService ruleService)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            var ruleManager = IoC.Instance().Get<OBROVIK.Manager.Rule.Service.Abstract.IRuleService>();
            if (IsServiceNoticeNeeded)
                NotifyServices(model, ruleManager);
            if (IsTriggerTaskNeeded)
                TriggerTasks(model, ruleManager);
        }

        /// <summary>
        /// The targets of the triggered tasks; none unless the handler takes them from the event.
        /// </summary>
        protected virtual List<OperationTarget> GetOperationTargets(TEventModel model)
        {
            return new List<OperationTarget>();
        }

        private void NotifyServices(TModel model, OBROVIK.Manager.Rule.Service.Abstract.IRuleService ruleManager)
        {
            var endpoints = ruleManager.GetServices(model.EventType)?.Select(s => s.ServiceEndpoint.ToString()).ToList();
            if (endpoints == null || endpoints.Count == 0)
                return;

            var applicationEvent = new ApplicationEvent
            {
                EventType = model.EventType,
                EventArgs = new ApplicationEventArgs { Value = JsonConvert.SerializeObject(model) }
            };
            var notified = EventNotifier.Notify(applicationEvent, endpoints, Logger).GetAwaiter().GetResult();
            Logger?.LogDebug("HandleEvent(): event {0} sent to {1} of {2} services.", model.EventType, notified, endpoints.Count);
        }

        private void TriggerTasks(TModel model, OBROVIK.Manager.Rule.Service.Abstract.IRuleService ruleManager)
        {
            var taskIds = ruleManager.GetTriggerSettingForApplicationEvent((int)model.EventType)?
                .Select(t => t.taskId).Distinct().ToList();
            if (taskIds == null || taskIds.Count == 0)
                return;

            var eventModel = model as TEventModel
                ?? throw new ArgumentException($"Event {model.EventType} does not carry a {typeof(TEventModel).Name}.", nameof(model));
            var targets = GetOperationTargets(eventModel);
            if (targets == null || targets.Count == 0)
            {
                Logger?.LogDebug("HandleEvent(): event {0} gives no targets, no task is triggered.", model.EventType);
                return;
            }

            var taskManagerClient = IoC.Instance().Get<ITaskManagerClient>();
            foreach (var taskId in taskIds)
            {
                try
                {
                    taskManagerClient.ExecuteTriggeredTask(taskId, targets).GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    // One failing task must not keep the others from starting.
                    Logger?.LogError(ex, "HandleEvent(): triggering task {0} for event {1} failed.", taskId, model.EventType);
                }
            }
        }
    }
}
