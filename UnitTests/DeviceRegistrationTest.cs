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
using Moq;
using NUnit.Framework;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.Ioc;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Worker.DeviceRegistration.Services;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The device registration job (092's worker service over 038's SOAP registration controller,
    /// as the worker controller calls it) on the stand-in printer of stubs/Printer (SNMP 161, SOAP
    /// 9090), which registers itself with the maintenance manager it is given: the cloud stand-in
    /// of stubs/DordalixCloud, and deletes itself there when unregistered. Both run as child
    /// processes. Stand-in: the device data access.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DeviceRegistrationTest
    {
        private readonly List<Process> processes = new List<Process>();
        private readonly List<string> standInOutput = new List<string>();
        private string cloudFolder;
        private string cloudUrl;

        [OneTimeSetUp]
        public void StartStandIns()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            cloudUrl = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}";
            listener.Stop();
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
        }

        private IEnumerable<XElement> Kept() => Directory.GetFiles(cloudFolder).OrderBy(f => f).Select(XElement.Load);

        private void Start(string stub, params string[] args)
        {
            var root = new DirectoryInfo(TestContext.CurrentContext.TestDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "Backend.slnx")))
            {
                root = root.Parent;
            }

            // A stand-in built beside the tests (Backend.slnx builds it); built here when missing.
            var project = Path.Combine(root.FullName, "stubs", stub);
            string Find() => Directory.Exists(Path.Combine(project, "bin"))
                ? Directory.GetFiles(Path.Combine(project, "bin"), stub + ".dll", SearchOption.AllDirectories).FirstOrDefault()
                : null;
            if (Find() == null)
            {
                Process.Start("dotnet", $"build \"{project}\"").WaitForExit();
            }

            var startInfo = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            startInfo.ArgumentList.Add(Find());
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
