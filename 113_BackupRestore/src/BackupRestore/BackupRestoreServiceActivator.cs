/*
 * Wires the BackupRestore feature into the host. Its data access, client and service types are
 * registered as singletons in the container. On activation it registers the service under a fixed
 * name, with the two database task operations it handles and the one event it listens for.
 * ShutdownInternal is empty, since nothing is opened here that needs releasing.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.DataAccess.Data.Task;
using OBROVIK.Service.BackupRestore.Services;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Worker.BackupRestore;
using OBROVIK.Worker.BackupRestore.Services;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.DependencyInjection;

namespace BackupRestore
{
    internal class BackupRestoreServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.BackupRestore;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // Every mapping is a singleton, so each consumer shares one instance of each data
            // access and client.
            services.AddSingleton<ITaskDataAccess, TaskDataAccess>();
            services.AddSingleton<ISystemDataAccess, SystemDataAccess>();
            services.AddSingleton<ITaskManagerClient, TaskManagerClient>();
            services.AddSingleton<IBackupRestoreDbService, BackupRestoreDbService>();
            services.AddSingleton<IBackupRestoreWorkerService, BackupRestoreWorkerService>();
            services.AddSingleton<ISystemConfigurationDataAccess, SystemConfigurationDataAccess>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // A task type that is not in this array is not registered for this service.
            var operationTypes = new[]
            {
                OperationType.BackupDatabaseToFileTask,
                OperationType.RestoreDatabaseFromFileTask
            };

            // TaskFinished is the one event subscribed to, and it matches the ApplicationEvent
            // parameter of HandleTaskFinish on the database service.
            var eventTypes = new[]
            {
                ApplicationEventType.TaskFinished
            };

            // The string name and the ServiceName value are passed together to identify the
            // service.
            base.RegisterService("backup-restore-service", ServiceName.BackupRestore, operationTypes, eventTypes);
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
