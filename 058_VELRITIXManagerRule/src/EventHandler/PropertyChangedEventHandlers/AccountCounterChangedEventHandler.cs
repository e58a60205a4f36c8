/*
 * Fires triggered tasks when a device's account counter property changes, and carries the account
 * and its counter data to the task manager. HandleEvent looks up the device's views and asks the
 * rule service for trigger settings that match the property, device and views. It then passes each
 * setting to FindAndExecuteTrigger. Only the Everytime setting is handled; ExecuteEverytime wraps
 * the device and account values into a single AccountCounterOperationTarget through CreateTargets
 * and hands it to a task manager client resolved from IoC. Nothing is written to the property
 * tracking log on this path.
 */
using Microsoft.Extensions.Logging;
using VELRITIX.Manager.Rule.Model;
using VELRITIX.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers
{
    public class AccountCounterChangedEventHandler : PropertyChangedEventHandler
    {
        /// <summary>
        /// Resolved from the IoC container once per handler instance, when the object is
        /// constructed.
        /// </summary>
        private readonly ILogger<AccountCounterChangedEventHandler> _logger = IoC.Instance().Get<ILogger<AccountCounterChangedEventHandler>>();
        /// <summary>
        /// The four counter sequences are passed through unchanged; nothing here checks that they
        /// have equal lengths or pairs them up by index.
        /// </summary>
        public virtual void HandleEvent(
            PropertyChangedModel model,
            IRuleService ruleService,
            string accountId,
            string accountName,
            IEnumerable<string> accountCounterNames,
            IEnumerable<string> accountCounterValues,
            IEnumerable<string> accountCounterLimits,
            IEnumerable<string> accountCounterStatus)
        {
            var viewIds = GetViewIds(model.DeviceId);
            var triggerDatas = ruleService.GetTriggerSettingForPropertyChangedEvent((int)model.Property, model.DeviceId, viewIds);
            // A null result means there are no matching triggers, and the method returns without
            // firing anything.
            if (triggerDatas != null)
            {
                _logger.LogDebug($"HandlerEvent(): Trigger tasks found = {string.Join(',', triggerDatas.Select(td => td.taskId))}");
                foreach (var triggerData in triggerDatas)
                {
                    this.FindAndExecuteTrigger((TriggerSettings)triggerData.triggerSettingId, model, ruleService, triggerData, accountId, accountName, accountCounterNames, accountCounterValues, accountCounterLimits, accountCounterStatus);
                }
            }
        }

        /// <summary>
        /// Any trigger setting other than Everytime throws. The exception also ends the loop in
        /// HandleEvent, so later settings in the list do not run.
        /// </summary>
        protected void FindAndExecuteTrigger(
            TriggerSettings type,
            PropertyChangedModel model,
            IRuleService service,
            DataAccess.Data.Rule.Model.TriggerSettingData triggerData,
            string accountId,
            string accountName,
            IEnumerable<string> accountCounterNames,
            IEnumerable<string> accountCounterValues,
            IEnumerable<string> accountCounterLimits,
            IEnumerable<string> accountCounterStatus)
        {
            if (type == TriggerSettings.Everytime)
            {
                this.ExecuteEverytime(model, service, triggerData, accountId, accountName, accountCounterNames, accountCounterValues, accountCounterLimits, accountCounterStatus);
            }
            else
            {
                throw new System.Exception($"No suitable event handler found for {type}");
            }
        }

        protected virtual void ExecuteEverytime(
            PropertyChangedModel model,
            IRuleService service,
            DataAccess.Data.Rule.Model.TriggerSettingData triggerData,
            string accountId,
            string accountName,
            IEnumerable<string> accountCounterNames,
            IEnumerable<string> accountCounterValues,
            IEnumerable<string> accountCounterLimits,
            IEnumerable<string> accountCounterStatus)
        {
            _logger.LogDebug($"ExecuteEverytime(): Fire task {triggerData.taskId} for device {LogProtector.Hash(model.DeviceId)}");
            List<AccountCounterOperationTarget> deviceIds = CreateTargets(model.DeviceId, accountId, accountName, accountCounterNames, accountCounterValues, accountCounterLimits, accountCounterStatus);
            // The client is fetched from IoC on every firing rather than held in a field.
            var client = IoC.Instance().Get<ITaskManagerClient>();
            client.ExecuteTriggeredTask(triggerData.taskId, deviceIds);
        }

        protected List<AccountCounterOperationTarget> CreateTargets(
            string deviceId,
            string accountId,
            string accountName,
            IEnumerable<string> accountCounterNames,
            IEnumerable<string> accountCounterValues,
            IEnumerable<string> accountCounterLimits,
            IEnumerable<string> accountCounterStatus)
        {
            // Always a one-element list: the device is the only target, and the account fields
            // travel on that entry.
            return new List<AccountCounterOperationTarget>
            {
                new AccountCounterOperationTarget
                {
                    Target = deviceId,
                    TargetType = TargetType.Device,
                    AccountId = accountId,
                    AccountName = accountName,
                    AccountCounterNames = accountCounterNames,
                    AccountCounterValues = accountCounterValues,
                    AccountCounterLimits = accountCounterLimits,
                    AccountCounterStatus = accountCounterStatus
                }
            };
        }
    }
}
