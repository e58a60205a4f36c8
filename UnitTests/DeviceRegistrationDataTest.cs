/*
 * Builds a dependency-injection container over a Firebird database that is created once for the
 * fixture, and writes a device through the device and device-worker data access. It then reads the
 * device back as registration data and posts it through the legacy integration service, using a
 * Moq cloud client that captures the request. SetUp rebuilds the container and installs it as the
 * process-wide IoC before every test, and TearDown disposes it. Rows written by one test stay in
 * the shared database for the next, so each test uses its own device id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using NetGW.Service.Gateway.Service.Abstract;
using NetGW.Utility.Communication.Abstract;
using NetGW.Utility.Communication.Proxy;
using NetGW.Utility.DomainModel.Gateway;
using NetGW.Worker.EvriZa.Services.Abstract;
using NUnit.Framework;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.Ioc;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.DocumentBox;
using VELRITIX.DataAccess.DbManager;
using VELRITIX.Service.Device.Activation;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;
using AccessTokenRequest = NetGW.Utility.DomainModel.AccessToken.AccessTokenRequest;
using RegistrationDataAccess = NetGW.DataAccess.Data.DeviceRegistration.DeviceRegistrationDataAccess;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The gateway's registration of a device: a device stored by the server's own device writers
    /// (052's DeviceDataAccess and DeviceWorkerDataAccess, registered by 064's activator, as the
    /// gateway discovery stores one) is read back by 122's DeviceRegistrationDataAccess and posted
    /// by 127's VelvirelIntegrationDeviceService, in a Firebird database of this fixture's own.
    /// Stand-ins: the gateway service (its client settings) and the cloud client, which keeps the
    /// registration request instead of sending it.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DeviceRegistrationDataTest
    {
        /// <summary>
        /// Taken from TestDatabase and handed to AppSettings on each SetUp, together with this
        /// fixture's connection string.
        /// </summary>
        private static readonly DatabaseSettings Settings = TestDatabase.Settings;

        /// <summary>
        /// Static and set once in OneTimeSetUp; every SetUp's options configuration reads it, so
        /// all tests run against the same database.
        /// </summary>
        private static string connectionString;
        private ServiceProvider _provider;

        [OneTimeSetUp]
        public void CreateDatabase()
        {
            // Creates the fixture's database under the name ndmdb_reg and keeps the connection
            // string it returns; the database is not recreated between tests.
            connectionString = TestDatabase.Create("ndmdb_reg");
        }

        [SetUp]
        public void SetUp()
        {
            // The gateway service only has to supply client request settings; each call returns a
            // new settings object with an empty access token request, and the client mock below
            // accepts any token.
            var gateway = new Mock<IGatewayService>();
            gateway.Setup(g => g.GetClientRequestSettings()).Returns(() => new ClientRequestSettings { AccessTokenRequest = new AccessTokenRequest() });

            var services = new ServiceCollection();
            services.Configure<AppSettings>(settings =>
            {
                settings.DatabaseSettings = Settings;
                settings.ConnectionString = connectionString;
            });
            // Open-generic registration: any ILogger<T> a service asks for resolves to the
            // matching NullLogger<T>, so logging writes nothing.
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            // The device worker stores the registration's network, unit and function lists under this feature set.
            services.AddSingleton<IFeatureStateProvider>(new FeatureManager("OBROVIK", FeatureSet.Perioperative, Brand.KYO, Enumerable.Empty<SysCapability>()));
            services.AddSingleton<IDocumentBoxDataAccess, DocumentBoxDataAccess>();
            // The registration test builds its own instance with new rather than resolving this
            // registration.
            services.AddSingleton<NetGW.DataAccess.Data.Abstract.IDeviceRegistrationDataAccess, RegistrationDataAccess>();
            services.AddSingleton(gateway.Object);
            // IDeviceDataAccess and IDeviceWorkerDataAccess, which the tests resolve, are not
            // registered here, so they must come from the activator. It has to run before
            // BuildServiceProvider, because the built provider does not see later additions to the
            // collection.
            new DeviceServiceActivator().Initialize(services);
            _provider = services.BuildServiceProvider();
            // Installs the provider as the process-wide IoC container; this global is replaced on
            // every SetUp, so tests running in parallel would read each other's container, and the
            // fixture must stay NonParallelizable.
            IoC.CreateIoC(InversionOfControl.Instance(_provider));
        }

        [TearDown]
        public void TearDown()
        {
            // Disposing the provider disposes the singletons it created; the global IoC still
            // refers to it until the next SetUp replaces it.
            _provider.Dispose();
        }

        [Test]
        public void TheWiFiSupportOfADeviceNotConnectedIsStored()
        {
            var devices = _provider.GetRequiredService<IDeviceDataAccess>();
            // The row is inserted with empty connection parameters and firmware rather than null,
            // and with the same device id and IP address the worker update below is given.
            devices.InsertOrUpdate(new DeviceModelExtended { DeviceId = "wifi-1", IpAddress = "127.0.0.1", ConnParams = new DeviceConnectionParams(), Firmware = new DeviceFirmwareExtended() });
            // Marks WiFi as supported while the connection status is false; the assertion requires
            // the support flag to be kept even though the device is not connected.
            _provider.GetRequiredService<IDeviceWorkerDataAccess>().UpdateGeneralDeviceProperties("wifi-1", "127.0.0.1", new GeneralDeviceExtractionProperties
            {
                PanelMessages = new List<string>(), Firmware = new DeviceFirmware(), Units = new List<DeviceOptionUnit>(),
                Wireless = new DeviceWirelessProperties { WiFiSupported = true, ConnectionStatus = false }
            });

            Assert.That(devices.GetDeviceProperties("wifi-1").WirelessProperties.WiFiSupported, Is.True);
        }

        [Test]
        public void StoredDeviceIsReadBackAndPostedForRegistration()
        {
            // Stored as the gateway discovery stores a device (it does not look at the results).
            _provider.GetRequiredService<IDeviceDataAccess>().InsertOrUpdate(new DeviceModelExtended
            {
                DeviceId = "reg-1", SerialNumber = "SN0000REG01", ModelName = "Stand-in 4000", BaseModelName = "Stand-in", IpAddress = "127.0.0.1",
                HostName = "stand-in", MACAddress = "00:17:C8:00:00:01", BrandName = "JALROVIK", PrintSpeed = 40, IsColorSupported = true, IsDuplexSupported = true,
                ConnParams = new DeviceConnectionParams(), Firmware = new DeviceFirmwareExtended { SystemFirmware = "2ND_1000.001", SystemFirmwareSpecified = true }
            });
            // The worker update adds data that only extraction supplies: time zone, display
            // language, location, engine and document processor firmware, option units and
            // optional functions.
            var workerData = _provider.GetRequiredService<IDeviceWorkerDataAccess>();
            workerData.UpdateGeneralDeviceProperties("reg-1", "127.0.0.1", new GeneralDeviceExtractionProperties
            {
                BrandName = "JALROVIK", PrintSpeed = 40, TimeZone = "+09:00 JST", DisplayLanguage = "German", HostName = "stand-in", SysLocation = "Lab",
                PanelMessages = new List<string>(),
                Firmware = new DeviceFirmware { SystemFirmware = "2ND_1000.001", EngineFirmware = "2NE_2000.002", DuplexDocumentProcessor = "DP_3.0" },
                Units = new List<DeviceOptionUnit>
                {
                    new DeviceOptionUnit { Name = "Cassette 2", Category = "PF-5100", Type = OptionUnitType.Input, MaxCapacity = 500 },
                    new DeviceOptionUnit { Name = "Finisher", Category = "DF-7100", Type = OptionUnitType.Output }
                },
                // A data security kit (as 068's optional functions extractor names one) has no option kit type in the registration.
                OptionalFunctions = new List<OptionalFunction>
                {
                    new OptionalFunction { Type = OptionalFunctionType.HardDisk, Status = StatusType.Enable },
                    new OptionalFunction { Type = OptionalFunctionType.DataSecurityKit, Status = StatusType.Enable }
                }
            });
            // Writes a toner level for the device; no assertion below reads it back.
            workerData.UpdateTonersGateway("reg-1", new TonersGateway { Black = 50, BlackTonerName = "TK-1", MaxCapacityBlack = 1000 });

            // Constructed directly with new rather than taken from the container;
            // GetDataToRegisterDevice gathers the rows written above for reg-1.
            var data = new RegistrationDataAccess().GetDataToRegisterDevice("reg-1");

            // PrintSpeed and IsColor are compared as int? and bool?, so the expected tuple has the
            // same element types as the actual one; a tuple of plain int and bool would not equal
            // it. IsColor comes from IsColorSupported on the inserted device, and TimeZone comes
            // from the worker update.
            Assert.That((data.BaseInfo.ModelName, data.BaseInfo.SerialNumber, data.BaseInfo.BrandName, data.BaseInfo.PrintSpeed, data.BaseInfo.IsColor, data.BaseInfo.TimeZone),
                Is.EqualTo(("Stand-in 4000", "SN0000REG01", "JALROVIK", (int?)40, (bool?)true, "+09:00 JST")));
            Assert.That((data.BaseInfo.HostName, data.BaseInfo.MacAddress, data.BaseInfo.SysLocation), Is.EqualTo(("stand-in", "00:17:C8:00:00:01", "Lab")));
            Assert.That((data.Firmware.SystemFirmware, data.Firmware.EngineFirmware, data.Firmware.DuplexDocumentProcessor), Is.EqualTo(("2ND_1000.001", "2NE_2000.002", "DP_3.0")));
            // Each option unit's Category is read back as its AbsoluteName, and its Type decides
            // the list it lands in: the Input cassette with capacity 500 goes to InputOptionUnits,
            // and the Output finisher goes to OutputOptionUnits.
            Assert.That(data.InputOptionUnits.Select(u => (u.Name, u.AbsoluteName, u.MaxCapacity)), Is.EqualTo(new[] { ("Cassette 2", "PF-5100", (int?)500) }));
            Assert.That(data.OutputOptionUnits.Select(u => u.AbsoluteName), Is.EqualTo(new[] { "DF-7100" }));

            // 127's legacy device service posts the device; the cloud client keeps the request.
            DeviceRegistrationRequest sent = null;
            // The client mock stores the request Post passes it in sent and answers Success
            // without any network call; every other argument is accepted as any value.
            var client = new Mock<IKFSGWClient>();
            client.Setup(c => c.PostDeviceWithOperationStatusInfo(It.IsAny<DeviceRegistrationRequest>(), It.IsAny<AccessTokenRequest>(), It.IsAny<string>(),
                    It.IsAny<GWProxy>(), It.IsAny<string>(), It.IsAny<Action<string, string>>()))
                .Callback((DeviceRegistrationRequest request, AccessTokenRequest _, string _, GWProxy _, string _, Action<string, string> _) => sent = request)
                .ReturnsAsync(OperationStatusInfo.Success);
            // Looks up the concrete service by its full name in the interface's assembly and
            // creates it through a parameterless constructor that may be non-public; if the type
            // name changes, GetType returns null and CreateInstance throws.
            var service = (IVelvirelIntegrationLegacyDeviceService)Activator.CreateInstance(
                typeof(IVelvirelIntegrationLegacyDeviceService).Assembly.GetType("NetGW.Worker.EvriZa.Services.VelvirelIntegrationDeviceService"), true);
            // Puts the mock into the private field _clinet of the base class so that Post uses it;
            // if that field is renamed, GetField returns null and the call fails.
            typeof(BaseVelvirelIntegrationService).GetField("_clinet", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, client.Object);

            // Result blocks until the asynchronous post completes; sent is set only if the client
            // was actually called.
            Assert.That(service.Post("reg-1").Result, Is.EqualTo(OperationStatusInfo.Success));
            var properties = sent.DeviceInfoForRegistration.DeviceProperties;
            Assert.That((properties.ProductName.Name, properties.UniqueInformation.SerialNumber, properties.UniqueInformation.MacAddress, properties.UniqueInformation.HostName),
                Is.EqualTo(("Stand-in 4000", "SN0000REG01", "00:17:C8:00:00:01", "stand-in")));
            // The brand name JALROVIK is expected as DeviceType.Jalrovik and the stored time zone
            // +09:00 JST as 900, while the print speed of 40 appears as PrintSpeedColor.
            Assert.That((properties.DeviceType, properties.TimeZone, properties.DeviceCapability.PrintSpeedColor), Is.EqualTo((DeviceType.Jalrovik, 900, 40)));
            // SupersetOf lets the request carry further version entries, such as one for the
            // engine firmware; only the main and document processor versions are required.
            Assert.That(properties.VersionInformation.Select(v => (v.VersionInformationType, v.Version)),
                Is.SupersetOf(new[] { (VersionInformationType.MainVersion, "2ND_1000.001"), (VersionInformationType.DuplexDocumentProcessorVersion, "DP_3.0") }));
            Assert.That(properties.UnitConfiguration.InputInformation.Select(i => (i.Name, i.AbsoluteName)), Is.EqualTo(new[] { ("Cassette 2", "PF-5100") }));
            Assert.That(properties.UnitConfiguration.OutputOptionInformation.Select(o => o.AbsoluteName), Is.EqualTo(new[] { "DF-7100" }));
            // Both optional functions are enabled, yet the single functionality entry holds only
            // the hard disk, with Enable turned into Avaliable; the data security kit is not
            // carried into the option kits.
            Assert.That(properties.UnitConfiguration.FunctionalityInformation.Single().OptionKitInformation.Select(k => (k.OptionKitType, k.OptionKitStatusType)),
                Is.EqualTo(new[] { (OptionKitType.HardDisk, OptionKitStatusType.Avaliable) }));
        }
    }
}
