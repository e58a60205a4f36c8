/*
 * Wires the audit log feature into the host. Initialization registers the audit log service, data
 * access, scheduler and e-mail sender as singletons. Activation then registers the service under
 * the "audit-log-service" name with UpdateAdministratorInfo as its only accepted event, and asks
 * the scheduler resolved from the IoC container to set up the daily e-mail job. Any exception from
 * that scheduling step is logged at debug level and swallowed, so activation completes either way;
 * shutdown does nothing.
 */
namespace VELRITIX.Service.AuditLog.Activation
{
    using System;
    using VELRITIX.Service.AuditLog.Scheduler;
    using VELRITIX.Service.AuditLog.Scheduler.Abstract;
    using VELRITIX.Service.AuditLog.Services;
    using VELRITIX.Service.AuditLog.Services.Abstract;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Logging;
    using OBROVIK.DataAccess.Data.Abstract;
    using OBROVIK.DataAccess.Data.AuditLog;
    using OBROVIK.Utility.AuditLogCore;
    using OBROVIK.Utility.AuditLogCore.Abstract;
    using OBROVIK.Utility.Common.Inject;
    using OBROVIK.Utility.DomainModel.Event;
    using OBROVIK.Utility.DomainModel.Service;
    using OBROVIK.Utility.FeatureSupport;
    using OBROVIK.Utility.Ioc;

    /// <summary>
    /// Implements AuditLog Service Activator.
    /// </summary>
    public class AuditLogServiceActivator : ServiceActivator
    {
        /// <inheritdoc cref="ServiceActivator.ServiceFeature" />
         public override Feature ServiceFeature => Feature.AuditLog;

        /// <inheritdoc cref="ServiceActivator.InitializeInternal(IServiceCollection)" />
        protected override void InitializeInternal(IServiceCollection services)
        {
            services.AddSingleton<IAuditLogService, AuditLogService>();
            services.AddSingleton<IAuditLogDataAccess, AuditLogDataAccess>();
            services.AddSingleton<IAuditLogScheduler, AuditLogScheduler>();
            services.AddSingleton<IAuditEmailSender, AuditEmailSender>();
        }

        /// <inheritdoc cref="ServiceActivator.ActivateInternal(IDependencyInjection)" />
        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // UpdateAdministratorInfo is the one event type
            // AuditLogController.HandleNotifyEventRequest acts on; any other type would only be
            // logged there.
            var acceptedEvents = new ApplicationEventType[] { ApplicationEventType.UpdateAdministratorInfo };
            this.RegisterService("audit-log-service", ServiceName.AuditLogService, acceptedEvents);
            try
            {
                // ScheduleDailyEmail handles its own scheduling errors, so what reaches the catch
                // below are failures resolving the scheduler or reading the existing job count.
                this.InitialAuditLogEmailTask();
            }
            catch (Exception)
            {
                var logger = IoC.Instance().Get<ILogger<AuditLogServiceActivator>>();
                logger.LogDebug($"Fail to inital aduit log email");
            }
        }

        /// <inheritdoc cref="ServiceActivator.ShutdownInternal" />
        protected override void ShutdownInternal()
        {
        }

        private void InitialAuditLogEmailTask()
        {
            IAuditLogScheduler scheduler = IoC.Instance().Get<IAuditLogScheduler>();
            scheduler.ScheduleDailyEmail();
        }
    }
}
