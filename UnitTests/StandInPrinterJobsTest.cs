using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using FirebirdSql.Data.FirebirdClient;
using Moq;
using NUnit.Framework;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using VELRITIX.DataAccess.Data.DocumentBox;
using VELRITIX.Service.Device.Activation;
using VELRITIX.Service.GatewayDeviceRegistration.Activation;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELRITIX.Worker.DeviceRegistration.Services;
using VELRITIX.Worker.GatewayDeviceRegistration.Controllers;
using VELRITIX.Worker.GatewayDeviceRegistration.Services.Abstract;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// Jobs on the stand-in printer of stubs/Printer (SNMP 161, SOAP 9090, raw port 9100): the
    /// device registration (092's worker service over 038's SOAP registration controller, as the
    /// worker controller calls it), in which the printer registers itself with the maintenance
    /// manager it is given, the cloud stand-in of stubs/DordalixCloud, and deletes itself there when
    /// unregistered; the gateway's registration of a stored device with that cloud; and a firmware
    /// upgrade. Both stand-ins run as child processes.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class StandInPrinterJobsTest
    {
        private readonly List<Process> processes = new List<Process>();
        private readonly List<string> standInOutput = new List<string>();
        private string cloudFolder;
        private string cloudUrl;

        [OneTimeSetUp]
        public void StartStandIns()
        {
            cloudUrl = $"http://127.0.0.1:{DeviceControllerTest.FreeTcpPort()}";
            cloudFolder = Path.Combine(Path.GetTempPath(), "reg-cloud-" + Guid.NewGuid().ToString("N"));
            Start("DordalixCloud", new Uri(cloudUrl).Port.ToString(), cloudFolder);
            Start("Printer", "161");
        }

        [OneTimeTearDown]
        public void StopStandIns()
        {
            foreach (var process in processes)
            {
                process.Kill(true);
                process.WaitForExit(30000);
                process.Dispose();
            }
        }

        [Test]
        public void ADeviceIsRegisteredWithTheCloudAndUnregistered()
        {
            var services = new ServiceCollection();
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            services.AddSingleton<IFeatureStateProvider>(new FeatureManager("OBROVIK", FeatureSet.Standard, Brand.KYO, Enumerable.Empty<SysCapability>()));
            using var provider = services.BuildServiceProvider();
            IoC.CreateIoC(InversionOfControl.Instance(provider));
            var devices = new Mock<IDeviceDataAccess>();
            var worker = new DeviceRegistrationWorkerService(devices.Object, new RegistrationService(), NullLogger<DeviceRegistrationWorkerService>.Instance);
            var adaptor = new DeviceAdaptorParams
            {
                IpAddress = "127.0.0.1", IsUseSnmpv1v2 = true, ReadCommunity = "public", WriteCommunity = "public", SnmpTimeout = 3, SnmpRetries = 1,
                ModelName = "Stand-in Printer 4000", BaseModelName = "Stand-in Printer 4000", BrandName = "JALROVIK", SerialNumber = "SN0000TEST01"
            };
            var settings = $"{{\"serverUrl\":\"{cloudUrl}\",\"accessCode\":\"AC-1234\",\"proxyType\":0}}";

            // The worker controller takes only Success for a done registration.
            Assert.That(worker.RegisterDevice("PD_KYSN0000TEST01", adaptor, settings), Is.EqualTo(OperationStatusInfo.Success));
            devices.Verify(d => d.SetManagementStatusRegistered("PD_KYSN0000TEST01", cloudUrl));
            var device = Kept().Last(e => e.Name == "request" && e.Element("device") != null).Element("device");
            Assert.That((device.Element("device_id")?.Value, device.Element("model_name")?.Value), Is.EqualTo(("SN0000TEST01", "Stand-in Printer 4000")));

            Assert.That(worker.UnregisterDevice("PD_KYSN0000TEST01", adaptor, settings), Is.EqualTo(OperationStatusInfo.Success));
            devices.Verify(d => d.SetManagementStatusUnregistered("PD_KYSN0000TEST01"));
            lock (standInOutput) Assert.That(standInOutput, Does.Contain("POST /api/devices?mode=delete: 200"));
            // The unregistration's remote step unregisters the device at the server it names.
            lock (standInOutput) Assert.That(standInOutput, Does.Contain("POST /api/devices?mode=unregist: 200"));
        }

        /// <summary>
        /// 072's registration of a stored device, as 099's worker controller runs it: the device
        /// (its optional functions stored, its print speed not) is posted to the cloud with the
        /// print speed the stand-in answers and its stored toner levels, and the task's operation
        /// ends Success.
        /// </summary>
        [Test]
        public void AStoredDeviceIsRegisteredThroughTheGatewayRegistration()
        {
            var result = RegisterStoredDevice("gw-reg-1", new TonersGateway { Black = 72, Cyan = 45, Magenta = 18, Yellow = 90, BlackTonerName = "Black Toner", MaxCapacityBlack = 100 });

            Assert.That((result.Status, result.StatusInfo), Is.EqualTo((OperationExecutionStatus.Success, OperationStatusInfo.S_OK)));
            var device = Kept().Last(e => e.Descendants("device_id").Any(id => id.Value == "gw-reg-1") && e.Descendants("print_speed_bw").Any());
            Assert.That((device.Descendants("serial_number").First().Value, device.Descendants("print_speed_bw").First().Value), Is.EqualTo(("SN0000TEST01", "40")));
            // The stored toner level goes with the consumables, all four with the alerts.
            var consumables = Kept().Last(e => e.Descendants("device_id").Any(id => id.Value == "gw-reg-1") && e.Descendants("toner_information").Any());
            Assert.That(consumables.Descendants("level").First().Value, Is.EqualTo("72"));
            var alerts = Kept().Last(e => e.Descendants("device_id").Any(id => id.Value == "gw-reg-1") && e.Descendants("current_toner_level").Any());
            Assert.That(alerts.Descendants("current_toner_level").Single().Elements().Select(e => e.Name + "=" + e.Value), Is.EqualTo(new[] { "black=72", "cyan=45", "magenta=18", "yellow=90" }));
        }

        /// <summary>
        /// The same registration of a device with stored alerts: the alert that 086's table names
        /// goes to the cloud with its status identifier and category, the one no row names with
        /// none and category NORMAL, and the operation still ends Success.
        /// </summary>
        [Test]
        public void StoredAlertsGoWithTheGatewayRegistration()
        {
            DeviceAlert Alert(AlertCode code) => new DeviceAlert
            {
                SeverityLevel = AlertSeverityLevel.Warning, TrainingLevel = AlertTrainingLevel.Untrained, Group = AlertGroup.MarkerSupplies, GroupIndex = 2, Code = code,
                Description = "Magenta toner", ReceiveTime = DateTime.Now
            };
            var result = RegisterStoredDevice("gw-reg-2", new TonersGateway { Black = 72 }, Alert(AlertCode.MarkerTonerAlmostEmpty), Alert(AlertCode.MarkerTonerEmpty));

            Assert.That((result.Status, result.StatusInfo), Is.EqualTo((OperationExecutionStatus.Success, OperationStatusInfo.S_OK)));
            var alerts = Kept().Last(e => e.Descendants("device_id").Any(id => id.Value == "gw-reg-2") && e.Descendants("detected_errors").Any());
            Assert.That(alerts.Descendants("alert_information").Select(e => (e.Element("alert_code_name").Value, e.Element("status_identifier")?.Value, e.Element("type").Value)),
                Is.EquivalentTo(new[] { ("MarkerTonerAlmostEmpty", "markerTonerAlmostEmpty", "WARNING"), ("MarkerTonerEmpty", null, "NORMAL") }));
        }

        /// <summary>
        /// The same registration of a device with an enabled card authentication kit and an enabled
        /// duplex option kit, whose input units (5422) and their information (5400) are answered,
        /// as a device with units answers them (the stand-in's model tables name neither, nor its
        /// document processor, 5043, nor its OEM brand name): the duplex kit, which has an option
        /// kit type in the registration, goes to the cloud as enabled, and the operation ends S_OK.
        /// </summary>
        [Test]
        public void AnEnabledOptionKitGoesAsEnabledWithTheGatewayRegistration()
        {
            var result = RegisterStoredDevice("gw-reg-3", new TonersGateway { Black = 72, BlackTonerName = "Black Toner" },
                new List<OptionalFunction>
                {
                    new OptionalFunction { Type = OptionalFunctionType.CardAuthenticationKit, Status = StatusType.Enabled },
                    new OptionalFunction { Type = OptionalFunctionType.Duplex, Status = StatusType.Enabled }
                }, printer =>
                {
                    var answering = new Mock<IDeviceController>();
                    answering.Setup(d => d.GetProperty(It.IsAny<int>())).Returns((int id) => id == 5422 || id == 5400 ? new RequestResult(new System.Collections.ArrayList()) : printer.GetProperty(id));
                    return answering.Object;
                });

            Assert.That(result.StatusInfo, Is.EqualTo(OperationStatusInfo.S_OK));
            var device = Kept().Last(e => e.Descendants("device_id").Any(id => id.Value == "gw-reg-3") && e.Descendants("option_kit_information").Any());
            Assert.That(device.Descendants("option_kit_information").Select(k => (k.Element("type").Value, k.Element("status").Value)), Is.EqualTo(new[] { ("Duplex", "Enable") }));
        }

        private OperationExecutionResult RegisterStoredDevice(string deviceId, TonersGateway toners, params DeviceAlert[] alerts) =>
            RegisterStoredDevice(deviceId, toners, null, null, alerts);

        /// <summary>
        /// Stores the stand-in printer as a device with the given toner levels and alerts (and
        /// optional functions, as 106's worker stores them), and the gateway's registration
        /// pointing at the cloud stand-in, then runs 099's worker controller on the device's
        /// registration, or, given what the device answers over the printer's controller, 099's
        /// service with that controller.
        /// </summary>
        private OperationExecutionResult RegisterStoredDevice(string deviceId, TonersGateway toners, List<OptionalFunction> functions,
            Func<IDeviceController, IDeviceController> answers, params DeviceAlert[] alerts)
        {
            var connectionString = TestDatabase.Create("ndmdb_gwreg", true);
            var services = new ServiceCollection();
            services.Configure<AppSettings>(s => { s.DatabaseSettings = TestDatabase.Settings; s.ConnectionString = connectionString; });
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            services.AddSingleton<IFeatureStateProvider>(new FeatureManager("OBROVIK", FeatureSet.Standard, Brand.KYO, Enumerable.Empty<SysCapability>()));
            services.AddSingleton<IDocumentBoxDataAccess, DocumentBoxDataAccess>();
            services.AddSingleton<OBROVIK.DataAccess.Data.Abstract.ISystemDataAccess, OBROVIK.DataAccess.Data.System.SystemDataAccess>();
            new DeviceServiceActivator().Initialize(services);
            new VELRITIX.Service.Gateway.Activation.GatewayServiceActivator().Initialize(services);
            new GatewayDeviceRegistrationActivator().Initialize(services);
            using var provider = services.BuildServiceProvider();
            IoC.CreateIoC(InversionOfControl.Instance(provider));
            provider.GetRequiredService<IDeviceDataAccess>().InsertOrUpdate(new DeviceModelExtended
            {
                DeviceId = deviceId, SerialNumber = "SN0000TEST01", ModelName = "Stand-in Printer 4000", BaseModelName = "Stand-in Printer 4000", IpAddress = "127.0.0.1",
                BrandName = "JALROVIK", ConnParams = new DeviceConnectionParams { IsUseSnmpv1v2 = true, ReadCommunity = "public", WriteCommunity = "public", SnmpTimeout = 3, SnmpRetries = 1 },
                Firmware = new DeviceFirmwareExtended { SystemFirmware = "2S4_2F00.001.001", SystemFirmwareSpecified = true }
            });
            var workerData = provider.GetRequiredService<IDeviceWorkerDataAccess>();
            workerData.UpdateGeneralDeviceProperties(deviceId, "127.0.0.1", new GeneralDeviceExtractionProperties
            {
                BrandName = "JALROVIK", PanelMessages = new List<string>(), Firmware = new DeviceFirmware { SystemFirmware = "2S4_2F00.001.001" }, Units = new List<DeviceOptionUnit>(),
                OptionalFunctions = new List<OptionalFunction> { new OptionalFunction { Type = OptionalFunctionType.HardDisk, Status = StatusType.Enable } }
            });
            if (functions != null)
                workerData.UpdateOptionalFunctions(deviceId, functions);
            workerData.UpdateTonersGateway(deviceId, toners);
            provider.GetRequiredService<IDeviceAlertDataAccess>().MergeAlerts(deviceId, new MergeAlertResult { NewCurrentAlerts = alerts.ToList() });
            using (var connection = new FbConnection(connectionString))
            {
                connection.Open();
                new FbCommand("INSERT INTO \"Agent\" (\"agent_id\", \"device_rest_url\", \"refresh_token\", \"access_code\", \"access_token\", \"connection_mode\", " +
                    $"\"device_registration_mode\") VALUES ('gw-agent-1', '{cloudUrl}', 'r', 'AC-1234', 'a', 0, 0)", connection).ExecuteNonQuery();
            }

            var service = provider.GetRequiredService<IGatewayDeviceRegistrationWorkerService>();
            if (answers != null)
                return new OperationExecutionResult { StatusInfo = service.RegisterDevice(deviceId, answers(DeviceController.GetController(service.GetAdaptorsParams(deviceId))), _ => { }) };
            var worker = new GatewayRegistrationWorker(service);
            return worker.Run(new OperationDetails { OperationType = OperationType.GatewayDeviceRegistration, Target = deviceId, TargetType = OperationTargetType.Device });
        }

        /// <summary>
        /// 040's upgrade of the stand-in printer's system firmware, as 098's worker starts it: the
        /// printer takes the command on its raw port, fetches the descriptor from the file server
        /// (here the test's), restarts and reports the new version, which the upgrader reads back.
        /// </summary>
        [Test]
        public void AFirmwareUpgradeEndsWithTheNewVersionReadBack()
        {
            var (result, firmware) = UpgradeWithThePackageVersion("2S4_2F00.001.002");

            // 098's worker controller takes an upgrade for done with Success.
            Assert.That(result.Result, Is.EqualTo(OperationStatusInfo.Success), result.Message);
            Assert.That(firmware.Results.Values.Single().DeviceVersion, Is.EqualTo("2S4_2F00.001.002"));
        }

        /// <summary>
        /// 040's upgrade of the stand-in printer whose package names a system version shorter than
        /// six characters: the printer reports it after its restart, and the verification ends with
        /// a result for the target (the firmware is not one the device supports).
        /// </summary>
        [Test]
        public void AFirmwareUpgradeWhoseDeviceVersionIsShorterThanSixCharactersEndsWithAResult()
        {
            var (_, firmware) = UpgradeWithThePackageVersion("2S4_2");

            var result = firmware.Results.Values.Single();
            Assert.That((result.Result, result.DeviceVersion), Is.EqualTo((OperationStatusInfo.InvalidFirmwareFileVersion, "2S4_2")));
        }

        /// <summary>
        /// 040's upgrade of the stand-in printer to firmware 2S4_2F00.001.002, the test's file server
        /// serving a package descriptor that names the given version.
        /// </summary>
        private static (UpgradeResult Result, Firmware Firmware) UpgradeWithThePackageVersion(string version)
        {
            var services = new ServiceCollection();
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            services.AddSingleton<IFeatureStateProvider>(new FeatureManager("OBROVIK", FeatureSet.Standard, Brand.KYO, Enumerable.Empty<SysCapability>()));
            using var provider = services.BuildServiceProvider();
            IoC.CreateIoC(InversionOfControl.Instance(provider));
            var port = DeviceControllerTest.FreeTcpPort();
            using var server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            _ = System.Threading.Tasks.Task.Run(() =>
            {
                var context = server.GetContext();
                var body = System.Text.Encoding.ASCII.GetBytes(context.Request.Url.AbsolutePath == "/pkg/2S4_NWDL.txt" ? $"VER_CTRL {version}\n" : string.Empty);
                context.Response.OutputStream.Write(body);
                context.Response.Close();
            });
            var device = new FirmwareUpgradeModel
            {
                DeviceId = "fw-1", IpAddress = "127.0.0.1", ModelName = "Stand-in Printer 4000", BrandName = "JALROVIK",
                DiscoveryParams = new FirmwareUpgradeModel.CommunicationParams { TcpIpPort = 9100, CommunicationTimeout = 3, SnmpRetries = 1, ReadCommunity = "public", WriteCommunity = "public" }
            };
            var firmware = new Firmware { Version = "2S4_2F00.001.002", Category = "System", Type = Firmware.FIRMWARE_TYPE_WISECORE3, FirmwareFileInfoName = "2S4_NWDL.txt", Status = FirmwareStatus.Ok };

            return (new FirmwareUpgradeService().UpgradeDevice(device, firmware, new ServerAgentInfo { ServerUrl = $"127.0.0.1:{port}", FilePath = "/pkg", ServerType = ServerType.Http }), firmware);
        }

        /// <summary>099's worker controller as the program serves it, run here directly.</summary>
        private sealed class GatewayRegistrationWorker(IGatewayDeviceRegistrationWorkerService service)
            : GatewayDeviceRegistrationWorkerController<GatewayRegistrationWorker>(new Mock<IRequestContainer>().Object, NullLogger<GatewayRegistrationWorker>.Instance, service, new Mock<IAuditLogManager>().Object)
        {
            public OperationExecutionResult Run(OperationDetails operation) => ExecuteRequestedOperation(operation, _ => { });
        }

        private IEnumerable<XElement> Kept() => Directory.GetFiles(cloudFolder).OrderBy(f => f).Select(XElement.Load);

        private void Start(string stub, params string[] args)
        {
            var startInfo = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            startInfo.ArgumentList.Add(DeviceControllerTest.StubDll(stub));
            args.ToList().ForEach(startInfo.ArgumentList.Add);
            var process = Process.Start(startInfo);
            processes.Add(process);
            using var started = new ManualResetEventSlim();
            process.OutputDataReceived += (_, line) =>
            {
                lock (standInOutput) standInOutput.Add(line.Data);
                started.Set();
            };
            process.BeginOutputReadLine();
            Assert.That(started.Wait(TimeSpan.FromSeconds(60)), Is.True, stub + " started");
        }
    }
}
