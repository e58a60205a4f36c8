/*
 * Sets up the firmware-upgrade feature. InitializeInternal binds its service, data-access,
 * compression, file-storage, extractor and device-controller interfaces in the dependency
 * container. ActivateInternal then registers the service under a string identifier and a service
 * name, together with the firmware-upgrade operation type and two application event types.
 * ShutdownInternal adds no cleanup of its own.
 */
using Microsoft.Extensions.DependencyInjection;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.FirmwareUpgrade;
using VELRITIX.Service.FirmwareUpgrade.Services;
using VELRITIX.Worker.FirmwareUpgrade.Services;
using VELRITIX.Worker.FirmwareUpgrade.Services.Abstract;
using OBROVIK.Utility.Common.Compression;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;

namespace FirmwareUpgradeActivation
{
    class FirmwareUpgradeActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.FirmwareUpgrade;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // This IFirmwareUpgradeService comes from the VELRITIX.Service namespace. A different
            // interface with the same name is bound at the end of this method, so that one has to
            // be fully qualified.
            services.AddSingleton<IFirmwareUpgradeService, FirmwareUpgradeService>();
            services.AddSingleton<IFwUpgradeService, FwUpgradeService>();
            services.AddSingleton<IFirmwareUpgradeDataAccess, FirmwareUpgradeDataAccess>();
            services.AddSingleton<IZipService, FrameworkZipService>();
            services.AddSingleton<IFileStorage, FileStorage>();
            services.AddSingleton<ILocalFirmwareExtractor, LocalFirmareExtractor>();
            // Unlike the singletons above, these two device-side bindings are transient, so each
            // resolution gets a new instance.
            services.AddTransient<IFirmwareController, FirmwareController>();
            services.AddTransient<VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.IFirmwareUpgradeService, VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.FirmwareUpgradeService>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // Firmware upgrade is the only operation type passed here, and task-finish and
            // device-restart-succeeded are the only event types.
            RegisterService(
                "fwu-service",
                ServiceName.FwuService,
                new[] { OperationType.FirmwareUpgrade },
                new[] { ApplicationEventType.TaskFinish, ApplicationEventType.DeviceRestartSucceeded });
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
