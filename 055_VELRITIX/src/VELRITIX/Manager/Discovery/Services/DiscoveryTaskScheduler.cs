/*
 * Turns discovery settings and a target list into a one-off device discovery task and hands it to
 * the task manager client resolved from IoC, returning the integer that client returns. Passwords
 * in the caller's DiscoveryDetails are encrypted in place first, and only then is the object
 * serialized into the task's single operation, so the queued parameters carry the encrypted
 * values. Afterwards the caller's object keeps the encrypted passwords.
 */
using VELRITIX.Manager.Discovery.Helpers;
using VELRITIX.Utility.DomainModel.Discovery;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment.Models;
using Quartz;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;

namespace VELRITIX.Manager.Discovery.Services
{
    internal class DiscoveryTaskScheduler : IDiscoveryTaskScheduler
    {
        /// <summary>
        /// The logger is resolved from the container on first use, not when the scheduler is
        /// constructed.
        /// </summary>
        private readonly Lazy<ILogger<DiscoveryTaskScheduler>> lazyLog = IoC.Instance().GetLazy<ILogger<DiscoveryTaskScheduler>>();
        private ILogger<DiscoveryTaskScheduler> logger => lazyLog.Value;

        /// <summary>
        /// One shared encryption instance is used for all four password fields.
        /// </summary>
        private IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;
 
        public async Task<int> ScheduleImmediateDiscoveryTask(DiscoveryDetails discoveryDetails,
            List<OperationTarget> discoveryTargets, string createdBy = null)
        {
            // This must run before CreateDiscoveryTaskRequest, because serialization captures the
            // field values at that moment.
            EncryptPasswords(discoveryDetails);
            var request = CreateDiscoveryTaskRequest(OperationType.DeviceDiscovery, discoveryDetails);
            request.TaskType = TaskType.Automatic;
            request.Schedule = TaskTrigger.Immediate;
            request.Targets = discoveryTargets;
            request.Persistent = false;
            request.CreatedBy = createdBy;
            // Reading Count means discoveryTargets must not be null when this method is called.
            logger.LogTrace($"{nameof(ScheduleImmediateDiscoveryTask)}(): targets: {request.Targets.Count}");
            // The client is resolved on every call instead of being cached in a field.
            return await IoC.Instance().Get<ITaskManagerClient>().ScheduleTask(request);
        }

        /// <summary>
        /// Wraps any parameter object in a request with exactly one operation, holding the
        /// parameter as JSON. The task name is the operation type's enum name, for example
        /// "DeviceDiscovery".
        /// </summary>
        private ScheduleTaskRequest CreateDiscoveryTaskRequest<T>(OperationType operationType, T parameter)
        {
            var operation = new Operation
            {
                Type = operationType,
                Parameters = JsonHelpers.Serialize(parameter)
            };
            return new ScheduleTaskRequest
            {
                TaskName = operationType.ToString(),
                Operations = new List<Operation>
                {
                    operation
                }
            };
        }

        /// <summary>
        /// Replaces each of the four password fields with its encrypted form;
        /// DeviceConnectionParams must be non-null.
        /// </summary>
        private void EncryptPasswords(DiscoveryDetails discoveryDetails)
        {
            discoveryDetails.DeviceConnectionParams.LoginPassword = encryptor.Encrypt(discoveryDetails.DeviceConnectionParams.LoginPassword);
            discoveryDetails.DeviceConnectionParams.SnmpV3Password = encryptor.Encrypt(discoveryDetails.DeviceConnectionParams.SnmpV3Password);
            discoveryDetails.DeviceConnectionParams.SnmpV3PrivacyPassword = encryptor.Encrypt(discoveryDetails.DeviceConnectionParams.SnmpV3PrivacyPassword);
            discoveryDetails.DeviceConnectionParams.CommandCenterPassword = encryptor.Encrypt(discoveryDetails.DeviceConnectionParams.CommandCenterPassword);
        }
    }
}
