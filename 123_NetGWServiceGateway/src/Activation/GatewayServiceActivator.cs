using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NetGW.AccessDevice.Competitor;
using NetGW.DataAccess.Data.Abstract;
using NetGW.DataAccess.Data.DeviceRegistration;
using NetGW.DataAccess.Data.Gateway;
using NetGW.DataAccess.Data.ReservedTasks;
using NetGW.Service.Gateway.DORDALIXSync;
using NetGW.Service.Gateway.DORDALIXSync.Jobs;
using NetGW.Service.Gateway.Helpers;
using NetGW.Service.Gateway.Service;
using NetGW.Service.Gateway.Service.Abstract;
using NetGW.Utility.Communication.Routes;
using NetGW.Worker.DeviceRegistration.Services;
using NetGW.Worker.EvriZa.Services;
using NetGW.Worker.EvriZa.Services.Abstract;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;
using VELRITIX.AccessDevice.DeviceController;

namespace NetGW.Service.Gateway.Activation
{
    /// <summary>
    /// The start of the NetGW gateway, the program of feature set Mn (whose folder 017's SOAP
    /// preprocessor picks) or LocalDeviceAgent_Usb (devices behind local agents, which 017 reaches
    /// through 120's factory). It registers the gateway's service, data access, device controllers
    /// (120), discovery worker (125) and cloud services (127), serves the discovery worker as the
    /// discovery service, and schedules the gateway's jobs: the relay check every ten seconds and
    /// the reserved task sync. In other feature sets it does nothing.
    /// </summary>
    public class GatewayServiceActivator : ServiceActivator
    {
        private static readonly TimeSpan StoneCheckInterval = TimeSpan.FromSeconds(10);
        private static readonly TimeSpan ReservedTaskSyncOffset = TimeSpan.FromMinutes(1);

        private bool isGateway;

        public override Feature ServiceFeature => Feature.GatewayService;

        /// <summary>
        /// Whether a program of this feature set is the gateway.
        /// </summary>
        public static bool IsGateway(FeatureSet featureSet) => featureSet == FeatureSet.Mn || featureSet == FeatureSet.LocalDeviceAgent_Usb;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // The host registers its feature state before the modules.
            var featureState = services.Select(s => s.ImplementationInstance).OfType<IFeatureStateProvider>().FirstOrDefault()?.GetFeatureState();
            isGateway = featureState != null && IsGateway(featureState.FeatureSet);
            if (!isGateway)
            {
                return;
            }

            services.AddSingleton<IGatewayService, GatewayService>();
            services.AddSingleton<IGatewayDataAccess, GatewayDataAccess>();
            services.AddSingleton<IAgentInformationManager, AgentInformationManager>();
            services.AddSingleton<IDeviceControllerFactory, DeviceControllerFactory>();
            services.AddSingleton<IDeviceDataAccess, NetGW.DataAccess.Data.Device.DeviceDataAccess>();
            services.AddSingleton<IDeviceRegistrationDataAccess, DeviceRegistrationDataAccess>();
            services.AddSingleton<IReservedTaskDataAccess, ReservedTaskDataAccess>();
            services.AddSingleton<IReservedTaskConfiguratonDataAccess, ReservedTaskConfiguratonDataAccess>();
            services.AddSingleton<IVelvirelIntegrationDataAccess, VelvirelIntegrationDataAccess>();
            services.AddSingleton<IReservedTaskClient, ReservedTaskClient>();
            services.AddSingleton<IReservedTaskScheduler, ReservedTaskScheduler>();
            services.AddSingleton<IDordalixClientAdapter, DordalixClientAdapter>();
            services.AddSingleton<NetGW.Worker.Device.Service.Abstract.IDeviceWorkerService, NetGW.Worker.Device.Service.DeviceWorkerService>();
            services.AddSingleton<IDeviceRegistrationWorkerService, DeviceRegistrationWorkerService>();
            services.AddSingleton<IVelvirelIntegrationLegacyDeviceService, VelvirelIntegrationDeviceService>();
            services.AddSingleton<IVelvirelIntegrationConsumablesService, VelvirelIntegrationConsumablesService>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            if (!isGateway)
            {
                return;
            }

            // The gateway's code names its discovery worker DiscoveryService (its routes' type) and
            // the discovery manager Discovery, while the server's discovery manager registers
            // under DiscoveryService. The registry answers a name with its first registration and
            // keeps a replaced one in place: registering the manager's route again under
            // Discovery lets the discovery operations reach the gateway's worker whichever of
            // the two modules is activated first.
            RegisterService(DiscoveryServiceRoutes.MainRout, ServiceName.DiscoveryService, OperationType.Discovery);
            RegisterService(VELRITIX.Utility.Communication.Routes.Discovery.MainRout, ServiceName.Discovery,
                new[] { ApplicationEventType.DISCOVERY_NEW_RESOURCE, ApplicationEventType.DISCOVERY_HASVERSION });

            var logger = dependencyContainer.Get<ILogger<GatewayServiceActivator>>();
            try
            {
                ScheduleStoneCheck(dependencyContainer);
                dependencyContainer.GetRequiredService<IReservedTaskScheduler>().StartReservedSyncJob(ReservedTaskSyncOffset);
                logger.LogInformation("ActivateInternal(): the gateway's jobs are scheduled");
            }
            catch (Exception ex)
            {
                logger.LogError($"ActivateInternal(): the gateway's jobs could not be scheduled: {ex}");
            }
        }

        protected override void ShutdownInternal()
        {
        }

        /// <summary>
        /// The relay check is the system level ten-second job; it runs only as the job whose id is
        /// stored, so the id of an earlier start is replaced.
        /// </summary>
        private static void ScheduleStoneCheck(IDependencyInjection dependencyContainer)
        {
            var commonDataAccess = dependencyContainer.Get<ICommonDataAccess>();
            commonDataAccess.RemoveSystemLevelQuartzJob(SystemLevelQuartzJobType.TenSecond);
            var jobId = dependencyContainer.Get<IClusteredScheduler>().ScheduleJob<StoneCheckJob>(new JobArguments(), new JobSchedule
            {
                Type = ScheduleType.Repetitive,
                JobStartTime = DateTime.UtcNow + StoneCheckInterval,
                RepetitionInterval = StoneCheckInterval
            });
            commonDataAccess.AddSystemLevelQuartzJob(new SystemLevelQuartzJob { QuartzJobID = jobId, QuartzJobType = SystemLevelQuartzJobType.TenSecond, Timestamp = DateTime.UtcNow });
        }
    }
}
