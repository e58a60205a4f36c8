/*
 * Runs the NetGW gateway both as the whole program and piece by piece, against child processes
 * started from the stubs folder. OneTimeSetUp starts the cloud process on a free TCP port with a
 * fresh folder, where it keeps each request it receives as a file. Kept and the asserts read those
 * files back by their name suffix. Every started process is added to the shared list and killed in
 * OneTimeTearDown. Each test installs its own IoC container before it runs, because the gateway
 * classes built with `new` resolve their services through the global one. Start and Until block
 * the test until a child prints its first line or a condition holds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using NetGW.Service.Gateway.Activation;
using NetGW.Service.Gateway.Service.Abstract;
using NetGW.Utility.DomainModel.AccessToken.Enum;
using NetGW.Utility.DomainModel.Discovery;
using NetGW.Utility.DomainModel.Gateway;
using NetGW.Utility.DomainModel.GWSetup;
using NetGW.Utility.DomainModel.GWSetup.Enum;
using NetGW.Worker.Discovery.Controllers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NUnit.Framework;
using OBROVIK.Main.Bootstrapper;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.DocumentBox;
using VELRITIX.DataAccess.DbManager;
using VELRITIX.Main.Launcher;
using VELRITIX.Service.Device.Activation;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;
using VELRITIX.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery.Enums;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The NetGW gateway (123-127) started as the program starts it, with the feature set Mn, and
    /// its registration of a discovered device with the cloud. The cloud is the stand-in of
    /// stubs/DordalixCloud, the device the stand-in printer of stubs/Printer on port 161 (the
    /// discovery's settings name no port), each run as a child process.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class GatewayTest
    {
        /// <summary>
        /// Used both to drop and re-create the program's database and to point the in-process
        /// services at it.
        /// </summary>
        private static readonly DatabaseSettings DbSettings = TestDatabase.Settings;

        /// <summary>
        /// Every child process started by Start or by the program test, so teardown can stop them
        /// all, including any left running after a failed assert.
        /// </summary>
        private readonly List<Process> processes = new List<Process>();
        private string cloudUrl;
        private string cloudFolder;

        [OneTimeSetUp]
        public void StartCloud()
        {
            // The free port is passed to the cloud process as an argument, and the gateway in
            // ADiscoveredDeviceIsRegisteredWithTheCloud is pointed at the same URL.
            var port = DeviceControllerTest.FreeTcpPort();
            cloudUrl = $"http://127.0.0.1:{port}";
            // A new folder on each run means Kept's Single() only sees requests posted during this
            // run.
            cloudFolder = Path.Combine(Path.GetTempPath(), "gw-cloud-" + Guid.NewGuid().ToString("N"));
            Start("DordalixCloud", "Stand-in cloud", port.ToString(), cloudFolder);
        }

        [OneTimeTearDown]
        public void StopProcesses()
        {
            // Kill(true) also ends the child's own children. A process that has already exited is
            // only waited on and disposed.
            foreach (var process in processes)
            {
                if (!process.HasExited)
                {
                    process.Kill(true);
                }

                // The wait is bounded at 30 seconds, so a child that does not exit cannot hold the
                // teardown forever.
                process.WaitForExit(30000);
                process.Dispose();
            }
        }

        /// <summary>
        /// The start: the database gets the NetGW project, the discovery worker and manager are
        /// served under the names the gateway's code uses, and the relay check runs as the stored
        /// ten-second job.
        /// </summary>
        [Test]
        public void TheGatewayStartsWithItsDatabaseServicesAndJobs()
        {
            // The launched program runs with this folder as its working directory, reading its
            // settings from here and writing logs/proc_main.log, which the test reads later.
            var folder = Path.Combine(Path.GetTempPath(), "gw-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "lib"));
            // Two free ports: the first for proc_main's HTTP and the second for its HTTPS, which
            // the registry polling uses.
            var ports = new[] { DeviceControllerTest.FreeTcpPort(), DeviceControllerTest.FreeTcpPort() };
            // Starts from the settings file shipped beside the launcher assembly and changes only
            // the feature set, the two ports and the replica's autoStart.
            var settings = JObject.Parse(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), Configuration.FileName)));
            settings["featureSet"] = "Mn";
            settings["processes"]["proc_main"]["port"] = ports[0];
            settings["processes"]["proc_main"]["portHttps"] = ports[1];
            settings["processes"]["proc_replica"]["autoStart"] = false;
            File.WriteAllText(Path.Combine(folder, Configuration.FileName), settings.ToString());
            // The factory gets the same feature set, Mn, as the settings. Dropping any existing
            // database means the later version check proves that the program itself created the
            // NetGW schema.
            var factory = new VelritixDatabaseManagerFactory { FeatureSet = FeatureSet.Mn };
            var manager = factory.CreateManager(DbSettings);
            if (manager.IsDatabaseExist)
            {
                // Pooled Firebird connections would keep the database attached and make the drop
                // fail, so the pools are cleared first.
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(manager.GetConnectionString());
            }

            // The assembly path is quoted for paths with spaces. Output and error are redirected
            // and then drained asynchronously, so the child does not block on a full pipe.
            var program = Process.Start(new ProcessStartInfo("dotnet", $"\"{typeof(Program).Assembly.Location}\"")
            {
                WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
            });
            processes.Add(program);
            program.BeginOutputReadLine();
            program.BeginErrorReadLine();
            // Accepts any server certificate, so the HTTPS registry endpoint answers whatever
            // certificate the program presents.
            using var client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (_, _, _, _) => true });
            // While the program is still starting or the service is not yet registered,
            // GetStringAsync(...).Result throws an AggregateException. That is mapped to null, so
            // Until keeps polling for up to 150 s.
            string Service(string name) => Until(() =>
            {
                try
                {
                    return client.GetStringAsync($"https://localhost:{ports[1]}/service-registry/services/{name}").Result;
                }
                catch (AggregateException)
                {
                    return null;
                }
            }, s => s != null, "the registry answers");

            // The discovery service must be registered under the URI name that the gateway's code
            // calls it by.
            Assert.That(JObject.Parse(Service("DiscoveryService"))["uriName"]?.ToString(), Is.EqualTo("gw-device-discovery-service"));
            Assert.That(factory.CreateManager(DbSettings).GetDatabaseVersion().ToString(), Does.Match("NetGW-[0-9]+"));
            var log = Path.Combine(folder, "logs", "proc_main.log");
            // The log file appears only some time after start, so the read gives "" until it
            // exists. Until then waits for the job's first Execute line.
            Until(() => File.Exists(log) ? ReadShared(log) : "", text => text.Contains("Calling Execute on job NetGW.Service.Gateway.DORDALIXSync.Jobs.StoneCheckJob"), "the relay check runs");
            // The job must be kept scheduled, not unscheduled, and the reserved task sync job must
            // be set up as well.
            Assert.That(ReadShared(log), Does.Not.Contain("StoneCheckJob: Unscheduled job"));
            Assert.That(ReadShared(log), Does.Contain("ReservedTaskSyncJob job"));
            // Stopped here so the program does not keep using the database while the other tests
            // run; teardown repeats the kill only if the program has not exited.
            program.Kill(true);
        }

        /// <summary>
        /// The gateway registers with the cloud, its discovery worker discovers the printer, stores
        /// it, and registers it with the cloud: the cloud keeps the device's serial number and
        /// model and its toner levels.
        /// </summary>
        [Test]
        public void ADiscoveredDeviceIsRegisteredWithTheCloud()
        {
            // The printer process listens on UDP 161, the port the discovery uses when its
            // settings name none.
            Start("Printer", "Stand-in printer", "161");
            var services = new ServiceCollection();
            services.Configure<AppSettings>(s =>
            {
                s.DatabaseSettings = DbSettings;
                s.ConnectionString = TestDatabase.Create("ndmdb_gw", true);
            });
            // The open-generic registration gives every ILogger<T> a NullLogger<T>.
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            services.AddSingleton<IFeatureStateProvider>(new FeatureManager("OBROVIK", FeatureSet.Mn, Brand.KYO, Enumerable.Empty<SysCapability>()));
            services.AddSingleton<IDocumentBoxDataAccess, DocumentBoxDataAccess>();
            services.AddSingleton(new Mock<IAuditLogManager>().Object);
            services.AddSingleton<VELRITIX.DataAccess.Data.Abstract.IPollingDataAccess, VELRITIX.DataAccess.Data.Polling.PollingDataAccess>();
            // The device service's activator registers first, then the gateway's activator, on the
            // same collection, before the provider is built.
            new DeviceServiceActivator().Initialize(services);
            new GatewayServiceActivator().Initialize(services);
            // The provider is disposed when the test ends; the IoC container installed from it is
            // replaced by the next test.
            using var provider = services.BuildServiceProvider();
            IoC.CreateIoC(InversionOfControl.Instance(provider));

            var gateway = provider.GetRequiredService<IGatewayService>();
            // Registers the gateway with the cloud at cloudUrl using password grant; the returned
            // id must be positive.
            Assert.That(gateway.CreateGateway(new CreateGatewayRequest { DeviceRestUrl = cloudUrl, GrantType = TokenGrantType.Password, UserName = "admin", Password = "secret" },
                new ConnectionModel { Type = DORDALIXConnectionType.Direct }).Result, Is.GreaterThan(0));

            var details = new DiscoveryDetails
            {
                AutoRegistration = true,
                // The discovery's callers send the passwords encrypted.
                DeviceConnectionParams = new DeviceConnectionParams
                {
                    IsUseSnmpv1v2 = true, ReadCommunity = "public", WriteCommunity = "public", SnmpTimeout = 3, SnmpRetries = 1,
                    LoginPassword = Encrypt("Admin"), SnmpV3Password = Encrypt("administrator"), CommandCenterPassword = Encrypt("admin00")
                }
            };
            var request = new DiscoveryTaskRequest { DiscoveryType = DiscoveryType.ManualDiscovery };
            request.DiscoveryDetailsToTargets.Add(new KeyValuePair<DiscoveryDetails, List<string>>(details, new List<string> { "127.0.0.1" }));
            // Each call builds a fresh worker with an unconfigured request container and passes
            // the request serialized as the operation's parameters, so the two discoveries run the
            // same way.
            OperationExecutionResult Discover() => new Worker(new Mock<IRequestContainer>().Object).Run(new OperationDetails
            {
                OperationType = OperationType.Discovery, Target = "127.0.0.1", TargetType = OperationTargetType.Device, Parameters = JsonConvert.SerializeObject(request)
            });
            var result = Discover();

            // On failure, the whole result is printed as JSON to show which sub operation failed.
            Assert.That(result.Status, Is.EqualTo(OperationExecutionStatus.Success), JsonConvert.SerializeObject(result));
            // The DeviceRegistration sub operation's Value is the device id the cloud assigned,
            // which names the consumable file the cloud keeps and the gateway's registered list.
            var registration = result.OperationOutputResult.SubOperation.Single(s => s.Type == SubOperationType.DeviceRegistration);
            Assert.That(registration.Result, Is.EqualTo(OperationStatus.Success));
            // Kept requires exactly one matching file, so the first discovery must have posted the
            // device exactly once.
            var device = Kept("POST-api-devices.xml");
            Assert.That((device.Descendants("device_id").First().Value, device.Descendants("serial_number").First().Value), Is.EqualTo((registration.Value, "SN0000TEST01")));
            Assert.That(device.ToString(), Does.Contain("Stand-in Printer 4000"));
            Assert.That(provider.GetRequiredService<NetGW.DataAccess.Data.Abstract.IGatewayDataAccess>().GetRegisteredDevices(), Does.Contain(registration.Value));
            // The consumables as the discovery stored them, black first.
            var toners = provider.GetRequiredService<IDeviceDataAccess>().GetLatestTonersGateway(registration.Value);
            var consumables = Kept($"POST-api-devices-{registration.Value}-consumable.xml");
            Assert.That(consumables.Descendants("level").First().Value, Is.EqualTo((toners.Black ?? 0).ToString()));

            // Discovered again, the stored device (found by its serial number, at the address it
            // was stored with) is stored and posted again, with its cyan toner level of now.
            var cyan = new Lextm.SharpSnmpLib.Variable(new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.2.1.43.11.1.1.9.1.1"), new Lextm.SharpSnmpLib.Integer32(30));
            // Sets the printer process's value for that object to 30, so the second discovery
            // reads a cyan level that differs from the first one.
            DeviceControllerTest.SnmpSet(161, cyan);
            var again = Discover();
            Assert.That(again.Status, Is.EqualTo(OperationExecutionStatus.Success), JsonConvert.SerializeObject(again));
            // Kept cannot be used here because two consumable files now match; the path that sorts
            // greatest is the one loaded.
            var posted = System.Xml.Linq.XElement.Load(Directory.GetFiles(cloudFolder, $"*-POST-api-devices-{registration.Value}-consumable.xml").Max());
            Assert.That(posted.Descendants("toner_information").Single(t => t.Element("name").Value == "Cyan Toner").Descendants("level").Single().Value, Is.EqualTo("30"));

            // A discovery setting of the program with SNMPv3 privacy AES goes to the cloud as AES.
            var snmpV3 = new DiscoveryDetails { DeviceConnectionParams = new DeviceConnectionParams { SnmpV3IsEncryption = true, SnmpV3EncryptionType = PrivProtocol.AES } };
            // Only one agent config update file exists in this run, holding one snmp_privacy_type,
            // so the result must be exactly ["AES"].
            Assert.That(gateway.SaveGWDiscoverySettingsToDORDALIX(new List<DiscoveryDetails> { snmpV3 }), Is.True);
            Assert.That(Directory.GetFiles(cloudFolder, "*-POST-api-agents-config-update.xml").SelectMany(f => System.Xml.Linq.XElement.Load(f).Descendants("snmp_privacy_type")).Select(e => e.Value),
                Is.EqualTo(new[] { "AES" }));
        }

        /// <summary>
        /// Discovery through the local agents of a range: the devices found at an earlier agent's
        /// address are registered, though a later agent's address finds none.
        /// </summary>
        [Test]
        public void DevicesOfAnEarlierAgentAreRegisteredWhenALaterAgentFindsNone()
        {
            var registration = new Mock<NetGW.Worker.DeviceRegistration.Services.IDeviceRegistrationWorkerService>();
            // The registration answers success only for "usb-1" with auto-registration true; any
            // other call gets Moq's default result, which would fail the Verify below.
            registration.Setup(r => r.RegisterDeviceAfterDiscovery("usb-1", It.IsAny<DiscoveryType>(), true))
                .ReturnsAsync(new NetGW.Worker.DeviceRegistration.Services.DeviceRegistrationOperationResult { DeviceId = "usb-1", OperationStatus = OperationStatusInfo.Success });
            var services = new ServiceCollection();
            services.AddSingleton(registration.Object);
            using var provider = services.BuildServiceProvider();
            IoC.CreateIoC(InversionOfControl.Instance(provider));
            // Both addresses are returned as the local agents of any range. The first finds
            // "usb-1", and the second reports no devices in range with a null list.
            var agents = new[] { IPAddress.Parse("127.0.0.2"), IPAddress.Parse("127.0.0.3") };
            var discovery = new Mock<NetGW.Worker.Discovery.Service.Abstract.IDiscoveryWorkerService>();
            discovery.Setup(d => d.DiscoverLocalAgents(It.IsAny<DeviceConnectionParams>(), It.IsAny<FmaRangedIpAddress>())).Returns(agents);
            // The address string is only parsed back, so each agent keeps its own address.
            discovery.Setup(d => d.EnsureIPAddressAsync(It.IsAny<string>())).ReturnsAsync((string address) => IPAddress.Parse(address));
            discovery.Setup(d => d.DiscoverByAddressAsync(agents[0], It.IsAny<DiscoveryDetails>(), It.IsAny<Func<OperationProgressDetails, Task>>()))
                .ReturnsAsync((OperationStatusInfo.Success, null, new List<string> { "usb-1" }));
            discovery.Setup(d => d.DiscoverByAddressAsync(agents[1], It.IsAny<DiscoveryDetails>(), It.IsAny<Func<OperationProgressDetails, Task>>()))
                .ReturnsAsync((OperationStatusInfo.DiscoverNoDevicesFoundInIpRange, null, null));

            // The passwords are empty strings rather than null.
            var details = new DiscoveryDetails { AutoRegistration = true, DiscoverUSBDevice = true, ByLocalNetwork = new ByLocalNetwork(),
                DeviceConnectionParams = new DeviceConnectionParams { LoginPassword = "", SnmpV3Password = "", CommandCenterPassword = "" } };
            var request = new DiscoveryTaskRequest { DiscoveryType = DiscoveryType.ManualDiscovery };
            request.DiscoveryDetailsToTargets.Add(new KeyValuePair<DiscoveryDetails, List<string>>(details, new List<string> { "127.0.0.2-127.0.0.3" }));
            var result = new AgentWorker(discovery.Object).Run(new OperationDetails
            {
                OperationType = OperationType.Discovery, Target = "127.0.0.2-127.0.0.3", TargetType = OperationTargetType.Device, Parameters = JsonConvert.SerializeObject(request)
            });

            // Overall success is required even though the later agent found nothing.
            Assert.That(result.Status, Is.EqualTo(OperationExecutionStatus.Success), JsonConvert.SerializeObject(result));
            // Times.Once also fails if the earlier agent's device was registered twice.
            registration.Verify(r => r.RegisterDeviceAfterDiscovery("usb-1", DiscoveryType.ManualDiscovery, true), Times.Once);
        }

        /// <summary>
        /// The agent's host with two USB printers, one of them deleted by the user: the other one
        /// is still reported.
        /// </summary>
        [Test]
        public void AnAgentsUsbHostWithADeletedPrinterReportsItsOtherPrinter()
        {
            var usb = new Mock<IFmaUsbController>();
            // The host reports two serial numbers, and every status query answers Ready.
            usb.Setup(u => u.GetSerialNumbers()).Returns(new[] { "USB0001", "USB0002" });
            usb.Setup(u => u.GetDeviceStatus(It.IsAny<string>())).Returns(DeviceStatus.Ready);
            var factory = new Mock<IDeviceControllerFactory>();
            // The factory hands out the same USB controller for any context and parameters.
            factory.Setup(f => f.GetUsbController(It.IsAny<DeviceControllerFactoryContext>(), It.IsAny<VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams>())).Returns(usb.Object);
            var services = new ServiceCollection();
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            services.AddSingleton(factory.Object);
            using var provider = services.BuildServiceProvider();
            IoC.CreateIoC(InversionOfControl.Instance(provider));
            var engine = new NetGW.Worker.Discovery.Service.Engines.FmaDiscoveryEngine();
            var host = IPAddress.Parse("127.0.0.2");
            // With no excluded ids, the first call finds both printers. first[0] is then the one
            // passed as deleted.
            var first = engine.GetInitialDeviceDataAsync(host, new DeviceConnectionParams(), Array.Empty<string>()).Result.devices;

            var found = engine.GetInitialDeviceDataAsync(host, new DeviceConnectionParams(), new[] { first[0].Device.DeviceId }).Result.devices;

            // Only USB0002 remains, which holds as long as the first found device is USB0001, the
            // order the controller gave the serials.
            Assert.That(found.Select(d => d.Device.SerialNumber), Is.EqualTo(new[] { "USB0002" }));
        }

        /// <summary>
        /// The controller of one USB printer of an agent's host, asked for a status by serial
        /// number: the printer is read among those the host's discovery found.
        /// </summary>
        [Test]
        public void AUsbPrintersControllerAnswersAStatusBySerialNumber()
        {
            var services = new ServiceCollection();
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            using var provider = services.BuildServiceProvider();
            IoC.CreateIoC(InversionOfControl.Instance(provider));
            var found = new[] { new FMAudit.Engine.Data.FMADevice { SerialNumber = "USB0001", PrinterErrorState = FMAudit.Engine.Data.PrinterErrorStates.PaperJam } };
            // The controller finds the host's printers under the key "<address>_discover". The
            // entry lasts one minute, long enough for this test.
            System.Runtime.Caching.MemoryCache.Default.Set("127.0.0.4_discover", found, DateTimeOffset.Now.AddMinutes(1));
            var usb = (IFmaUsbController)new NetGW.AccessDevice.Competitor.DeviceControllerFactory()
                .GetUsbController(new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams("127.0.0.4"), "USB0001", null);

            // The PaperJam error state of the cached device comes back as the Jamed device status.
            Assert.That(usb.GetDeviceStatus("USB0001"), Is.EqualTo(DeviceStatus.Jamed));
        }

        /// <summary>
        /// The readings file of the devices FMAudit collects, holding a block whose values line lost
        /// its key columns: the block is dropped and the new reading is written.
        /// </summary>
        [Test]
        public void ACorruptedBlockOfTheReadingsFileDoesNotStopANewReading()
        {
            var services = new ServiceCollection();
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            services.Configure<AppSettings>(_ => { });
            using var provider = services.BuildServiceProvider();
            IoC.CreateIoC(InversionOfControl.Instance(provider));
            // The readings file sits in a folder relative to the assembly of FmaLogger, and the
            // folder is created if missing.
            var folder = Path.Combine(Path.GetDirectoryName(typeof(NetGW.AccessDevice.Competitor.FmaLogger).Assembly.Location), @"..\log\EnhanceLogs");
            Directory.CreateDirectory(folder);
            // Two header lines, then a block whose values line "A1,host" lacks the MAC and serial
            // number columns.
            File.WriteAllText(Path.Combine(folder, "FmaValues.csv"), "Device,Last update time:,,,,,,\nAssetNumber,Host name,IPAddress,MacAddress,Manufacturer,Model,Serial number,\nA1,host\n");

            NetGW.AccessDevice.Competitor.FmaLogger.LogFmaData(new FMAudit.Engine.Data.FMADevice { MacAddress = "00:17:C8:00:00:01", SerialNumber = "SN0000FMA01" });

            // The new line keeps the column order of the header: empty asset number, host name and
            // IP address, then the MAC, empty manufacturer and model, then the serial number.
            Assert.That(File.ReadAllLines(Path.Combine(folder, "FmaValues.csv")).Last(), Does.StartWith(",,,00:17:C8:00:00:01,,,SN0000FMA01,"));
            // The folder is deleted so the next run starts without this readings file.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Uses the same encryption instance as other parts of the program, here for the passwords
        /// a discovery request carries.
        /// </summary>
        private static string Encrypt(string text) => OBROVIK.Utility.Common.Security.EncryptWithRijndaelAlgorithm.Instance.Encrypt(text);

        /// <summary>The gateway's discovery worker as the program serves it, run here directly.</summary>
        private sealed class Worker(IRequestContainer container) : DiscoveryWorkerController<Worker>(container, NullLogger<Worker>.Instance)
        {
            /// <summary>
            /// Blocks on the worker's asynchronous execution and ignores progress reports.
            /// </summary>
            public OperationExecutionResult Run(OperationDetails operation) =>
                ExecuteRequestedOperationAsync(operation, _ => Task.CompletedTask).GetAwaiter().GetResult();
        }

        /// <summary>The gateway's discovery worker with the discovery service given.</summary>
        private sealed class AgentWorker(NetGW.Worker.Discovery.Service.Abstract.IDiscoveryWorkerService service)
            : DiscoveryWorkerController<AgentWorker>(service, new Mock<IRequestContainer>().Object, NullLogger<AgentWorker>.Instance)
        {
            /// <summary>
            /// Same as Worker's Run, but the discovery service passed in is the one the worker
            /// uses.
            /// </summary>
            public OperationExecutionResult Run(OperationDetails operation) =>
                ExecuteRequestedOperationAsync(operation, _ => Task.CompletedTask).GetAwaiter().GetResult();
        }

        private System.Xml.Linq.XElement Kept(string suffix)
        {
            // Single() fails both when the cloud kept no file with this suffix and when it kept
            // several.
            var file = Directory.GetFiles(cloudFolder, "*-" + suffix).Single();
            return System.Xml.Linq.XElement.Load(file);
        }

        private void Start(string stub, string firstLine, params string[] args)
        {
            // Redirecting output needs UseShellExecute false; the redirected output is how Start
            // learns the stub is ready.
            var startInfo = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            startInfo.ArgumentList.Add(DeviceControllerTest.StubDll(stub));
            foreach (var arg in args)
            {
                startInfo.ArgumentList.Add(arg);
            }

            var process = Process.Start(startInfo);
            processes.Add(process);
            // ReadLine blocks until the child prints its first line, so a stub that fails before
            // printing leaves the test waiting.
            Assert.That(process.StandardOutput.ReadLine(), Does.StartWith(firstLine));
        }

        private static T Until<T>(Func<T> read, Func<T, bool> done, string what)
        {
            // Polls every 500 ms for up to 150 s. read always runs at least once, and the assert
            // reports `what` if the last value still fails `done`.
            var until = DateTime.UtcNow.AddSeconds(150);
            var value = read();
            while (!done(value) && DateTime.UtcNow < until)
            {
                Thread.Sleep(500);
                value = read();
            }

            Assert.That(done(value), Is.True, what);
            return value;
        }

        private static string ReadShared(string path)
        {
            // FileShare.ReadWrite lets the log be read while the program still has it open for
            // writing; a reader allowing only other readers would be refused.
            using var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            return reader.ReadToEnd();
        }
    }
}
