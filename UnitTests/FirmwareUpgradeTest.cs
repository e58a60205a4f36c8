using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.Extensions.DependencyInjection;
using Moq;
using NUnit.Framework;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.AuditLog;
using OBROVIK.Main.Bootstrapper;
using OBROVIK.UI.ApiGate.Infrastructure.Middleware;
using OBROVIK.Utility.AuditLogCore.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using OBROVIK.Worker.Base.RequestProcessing;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.DeviceListView;
using VELRITIX.DataAccess.DbManager;
using VELRITIX.Service.Device.Activation;
using VELRITIX.Service.Device.Controllers;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Service.FirmwareUpgrade;
using VELRITIX.Service.FirmwareUpgrade.Services;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using VELRITIX.Worker.FirmwareUpgrade.Services.Abstract;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The firmware upgrade job (040's controller and model table, 070's service, 098's worker
    /// service and extractor) as 070's activator registers it, beside the device service (064's
    /// activator and DeviceController) in an in-process web host on a loopback port, with the
    /// registry and sign-in of the program and Firebird in a database of this fixture's own. The
    /// model table (Conf/firmware-upgrade-model.xml) knows no firmware, so an uploaded package is
    /// refused; the worker, given an upgrade, asks the device service for the device. Stand-in:
    /// the task manager client (never reached).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class FirmwareUpgradeTest
    {
        private static readonly DatabaseSettings Settings = TestDatabase.Settings;

        private sealed class OnlyDeviceController : ControllerFeatureProvider
        {
            protected override bool IsController(TypeInfo type) => type.AsType() == typeof(DeviceController);
        }

        private readonly List<string> _requests = new List<string>();
        private readonly ServiceRegistry _registry = new ServiceRegistry();
        private string _connectionString;
        private WebApplication _host;

        [OneTimeSetUp]
        public void StartHost()
        {
            _connectionString = TestDatabase.Create("ndmdb_fw");

            var builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            var services = builder.Services;
            services.Configure<AppSettings>(s => { s.DatabaseSettings = Settings; s.ConnectionString = _connectionString; });
            services.AddSingleton<IFeatureStateProvider>(new FeatureManager("OBROVIK", FeatureSet.Standard, Brand.KYO, Enumerable.Empty<SysCapability>()));
            services.AddSingleton<IRegistryClient>(new LocalRegistryClient(_registry));
            services.AddSingleton(Mock.Of<ITaskManagerClient>());
            services.AddSingleton<IRequestContainer, RequestContainer>();
            services.AddSingleton<IViewDataAccess, ViewDataAccess>();
            services.AddSingleton<IResourceManager, StringResourceManager>();
            services.AddSingleton<IAuditLogManager, AuditLogManager>();
            services.AddSingleton<IAuditLogDataAccess, AuditLogDataAccess>();
            services.AddSingleton<ICommonDataAccess, OBROVIK.DataAccess.Data.Common.CommonDataAccess>();
            services.AddMemoryCache();
            // As the bootstrapper runs them for the Devices and FirmwareUpgrade features.
            var activators = new[] { new DeviceServiceActivator(), (ServiceActivator)Activator.CreateInstance(
                typeof(FirmwareUpgradeServiceDescriptor).Assembly.GetType("FirmwareUpgradeActivation.FirmwareUpgradeActivator"), true) };
            Array.ForEach(activators, activator => activator.Initialize(services));
            ObrovikAuthentication.AddObrovikAuthentication(services);
            services.AddControllers().AddApplicationPart(typeof(DeviceController).Assembly).ConfigureApplicationPartManager(m =>
            {
                foreach (var provider in m.FeatureProviders.OfType<ControllerFeatureProvider>().ToList())
                    m.FeatureProviders.Remove(provider);
                m.FeatureProviders.Add(new OnlyDeviceController());
            });

            _host = builder.Build();
            IoC.CreateIoC(InversionOfControl.Instance(_host.Services));
            // Keeps what the host answered, to see which service the worker asks.
            _host.Use(async (context, next) => { await next(); lock (_requests) _requests.Add($"{context.Request.Method} {context.Request.Path} {context.Response.StatusCode}"); });
            _host.UseAuthentication();
            _host.UseObrovikAuthentication();
            _host.UseAuthorization();
            _host.MapControllers();
            _host.StartAsync().GetAwaiter().GetResult();
            _registry.SelfHostUrl = _host.Urls.Single();
            foreach (var activator in activators)
            {
                activator.Activate(IoC.Instance());
                foreach (var registration in activator.RegisteredServices)
                    _registry.Register(registration);
            }
        }

        [OneTimeTearDown]
        public void StopHost() => _host?.StopAsync().GetAwaiter().GetResult();

        [SetUp]
        public void Reset()
        {
            // Other fixtures install their own container.
            IoC.CreateIoC(InversionOfControl.Instance(_host.Services));
            lock (_requests) _requests.Clear();
        }

        [Test]
        public void APackageWhoseFirmwareTheModelTableDoesNotKnowIsRefusedAndNotStored()
        {
            // A package as the device maker zips it: the descriptor (*_NWDL*) names the system
            // firmware by its codename, which the table does not list.
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            using (var writer = new StreamWriter(archive.CreateEntry("pkg/2XX_NWDL.txt").Open()))
                writer.Write("# package\nVER_CTRL 2XX_S000.001.002\n");
            zip.Position = 0;
            var name = $"fw-{Guid.NewGuid():N}.zip";
            IFormFile package = new FormFile(zip, 0, zip.Length, "package", name);

            var result = _host.Services.GetRequiredService<IFirmwareUpgradeService>().UploadPackageForDevices(package, new[] { "fw-dev-1" }).Result;

            Assert.That((result.IsPackageValid, result.PackageId), Is.EqualTo((false, (string)null)));
            var stored = _host.Services.GetRequiredService<IFileStorage>().EnumerateFiles(FileType.FirmwarePackage).Result;
            Assert.That(stored.Select(file => file.FriendlyFileName), Does.Not.Contain(name));
        }

        [Test]
        public void TheWorkerAsksTheDeviceServiceForTheDevice()
        {
            using (var connection = new FbConnection(_connectionString))
            {
                connection.Open();
                new FbCommand("INSERT INTO \"Device\" (\"device_id\") VALUES ('fw-dev-2')", connection).ExecuteNonQuery();
            }
            var info = new FirmwareUpgradeInfo { Version = "2XX_S000.001.002", Category = "System", Status = (int)FirmwareStatus.Ok };

            // The worker first marks the device (DeviceDataAccess had no query provider or logger),
            // then reads it from the device service, which 098 looked up as "firmwareupgrade", a
            // name nothing registers. What the device service answers is not asserted: it refuses
            // the program's own sign-in (403, Admin only).
            _ = _host.Services.GetRequiredService<IFwUpgradeService>().UpgradeFirmware("fw-dev-2", info, _ => { }).Result;

            lock (_requests) Assert.That(_requests, Has.Some.StartsWith("POST /device-service/devices/properties "));
        }

        [Test]
        public void TheDeviceDetailsReadTheSystemFirmwareOfThePrinter()
        {
            var port = DeviceControllerTest.FreeUdpPort();
            var printer = DeviceControllerTest.StartStandInPrinter($"{port}");
            try
            {
                var device = new DeviceAdaptorParams
                {
                    IpAddress = "127.0.0.1", ModelName = "Stand-in Printer 4000", BrandName = AccessDevice.DeviceController.DeviceController.GeneralController,
                    IsUseSnmpv1v2 = true, ReadCommunity = "public", WriteCommunity = "public", SnmpTimeout = 2, SnmpRetries = 1
                };
                var adaptorParams = new AdaptorParams(device);
                adaptorParams.AdaptorSnmpParams.Port = port;
                adaptorParams.AdaptorSoapParams.IsUseSoap = false;
                var controller = AccessDevice.DeviceController.DeviceController.GetController(device.GetModelName(), adaptorParams, device.BrandName);

                // As 068's general properties extractor reads the firmware of the device details.
                var firmware = new FirmwareExtractor(controller, device.IpAddress).ExtractProperties(pollingJobOperation: null);

                Assert.That((firmware.SystemFirmware, firmware.ControllerFirmwarePackage), Is.EqualTo(("2S4_2F00.001.001", "2S4_2F00.001.001")));
            }
            finally
            {
                DeviceControllerTest.StopStandInPrinter(printer);
            }
        }

        [Test]
        public void AnHttpSourceWithCredentialsKeepsThePasswordOutOfItsError()
        {
            var error = Assert.Throws<NotImplementedException>(() => new FirmwareController().GetFirmware(new UpgradeSource("http://server/fw.zip", "user", "Fw-pass1")));
            Assert.That(error.Message, Does.Not.Contain("Fw-pass1"));
        }
    }
}
