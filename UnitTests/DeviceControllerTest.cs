using System.Collections;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.DependencyInjection;
using NUnit.Framework;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The device controller, made by DeviceController.GetController as the program makes it, against
    /// the stand-in printer of stubs/Printer (its printer.json) over SNMP v2c on a free loopback port.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DeviceControllerTest : StandInPrinterFixture
    {
        private const int SysLocation = 5002;
        private const int ModelName = 5003;
        private const int SerialNumber = 5012;
        private const int PageCount = 5036;
        private const int TonerLevels = 5550;
        private const int TonerNames = 5552;
        private const int AlertTable = 5803;

        [OneTimeSetUp]
        public void CreateIoC()
        {
            IoC.CreateIoC(InversionOfControl.Instance(new ServiceCollection().BuildServiceProvider()));
        }

        /// <summary>
        /// Starts the stand-in printer with these arguments (its SNMP port, then its data file and
        /// SOAP port where given) and waits until it answers.
        /// </summary>
        internal static Process StartStandInPrinter(string arguments)
        {
            var printer = Process.Start(new ProcessStartInfo("dotnet", $"\"{PrinterDll()}\" {arguments}")
            {
                RedirectStandardOutput = true,
                UseShellExecute = false
            });
            // The printer writes one line once its data is loaded and its SNMP port is bound.
            Assert.That(printer.StandardOutput.ReadLine(), Does.StartWith("Stand-in printer"));
            return printer;
        }

        /// <summary>
        /// Starts the stand-in printer with its data file on free SNMP and SOAP ports, and gives its
        /// device (the model named, under the generic controller) and the adaptor params that reach both.
        /// </summary>
        internal static Process StartStandInPrinterWithSoap(string model, out DeviceAdaptorParams device, out AdaptorParams adaptorParams)
        {
            int snmpPort = FreeUdpPort(), soapPort = FreeTcpPort();
            var printer = StartStandInPrinter($"{snmpPort} \"{System.IO.Path.Combine(System.IO.Path.GetDirectoryName(PrinterDll()), "printer.json")}\" {soapPort}");
            device = new DeviceAdaptorParams { IpAddress = "127.0.0.1", ModelName = model, BaseModelName = model, BrandName = DeviceController.GeneralController, IsUseSnmpv1v2 = true, ReadCommunity = "public", WriteCommunity = "public", SnmpTimeout = 2, SnmpRetries = 1, LoginUserName = "Admin" };
            adaptorParams = new AdaptorParams(device);
            adaptorParams.AdaptorSnmpParams.Port = snmpPort;
            adaptorParams.AdaptorSoapParams.SoapPort = soapPort;
            return printer;
        }

        internal static void StopStandInPrinter(Process printer)
        {
            if (printer is { HasExited: false })
            {
                printer.Kill();
            }
            printer?.Dispose();
        }

        [Test]
        public void ReadsGeneralInformation()
        {
            IDeviceController controller = Controller();

            Assert.That(Read(controller, ModelName).StringValue, Is.EqualTo("Stand-in Printer 4000"));
            Assert.That(Read(controller, SerialNumber).StringValue, Is.EqualTo("SN0000TEST01"));
            Assert.That(Read(controller, PageCount).IntegerValue, Is.EqualTo(48213));
            Assert.That(Read(controller, TonerNames).VectorValue, Is.EqualTo(new[] { "Cyan Toner", "Magenta Toner", "Yellow Toner", "Black Toner", "Waste Toner Box" }));
            // Level and maximum capacity of each supply, as the toners extractor reads them.
            Assert.That(Read(controller, TonerLevels).VectorValue, Is.EqualTo(new[] { new int?[] { 45, 100 }, new int?[] { 18, 100 }, new int?[] { 90, 100 }, new int?[] { 72, 100 }, new int?[] { -3, -2 } }));
        }

        [Test]
        public void ReadsTheAlertTableRowByRow()
        {
            // Severity, training level, group, group index, location, code and description.
            Assert.That(Read(Controller(), AlertTable).VectorValue, Is.EqualTo(new[] { new object[] { 4, 3, 11, 2, 0, 1104, "Magenta toner is low" } }));
        }

        [Test]
        public void WritesTheLocationThatThePrinterKeeps()
        {
            RequestResult set = (RequestResult)Controller().SetProperty(SysLocation, "Room 101");

            Assert.That(set.isError(), Is.False, "set error " + set.getError());
            // A new controller has no cache: the value comes from the printer.
            Assert.That(Read(Controller(), SysLocation).StringValue, Is.EqualTo("Room 101"));
        }

        [Test]
        public void TheReachabilityProbeTimesOutWhenThePrinterDoesNotAnswer()
        {
            // Nothing listens on a free port, so no SNMP reply comes.
            IDeviceController controller = Controller(FreeUdpPort());

            Assert.Throws<DeviceControllerTimeoutException>(() => controller.GetProperty(10997));
        }

        [Test]
        public void AnAnonymousFtpUploadGoesToTheGivenAddressAndPort()
        {
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            try
            {
                // The server hangs up at once, so the upload itself fails: what counts is where it went.
                var reached = server.AcceptTcpClientAsync().ContinueWith(accept => accept.Result.Dispose());
                var ftp = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp.FtpParams("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port);

                AdaptorFactory.Instance.GetFtpAdaptor().Put(ftp, new byte[] { 1 }, "firmware.bin");

                Assert.That(reached.Wait(5000), Is.True);
            }
            finally
            {
                server.Stop();
            }
        }

        [Test]
        public void ResolvesTheWebServiceResponsePropertyTypes()
        {
            var loader = new CoreServiceLoader();

            Assert.That(loader.GetKmwsResponseType("result", "customize_operation_panel_settings", CoreServiceLoader.KMWS_SOAP_ASSEMBLY_NAME), Is.EqualTo(typeof(VELRITIX.AccessDevice.DeviceController.SOAP.DeviceSettings.RESULT_CODE_TYPE).FullName));
            Assert.That(loader.GetKmwsResponseType("background_imageSpecified", "customize_operation_panel_settings", CoreServiceLoader.KMWS_SOAP_ASSEMBLY_NAME), Is.EqualTo("System.Boolean"));
        }

        private IDeviceController Controller(int? port = null)
        {
            var device = new DeviceAdaptorParams
            {
                IpAddress = "127.0.0.1",
                ModelName = "Stand-in Printer 4000",
                BrandName = DeviceController.GeneralController,
                IsUseSnmpv1v2 = true,
                ReadCommunity = "public",
                WriteCommunity = "public",
                SnmpTimeout = 2,
                SnmpRetries = 1
            };
            // The stored connection settings name no SNMP port, and the stand-in serves no web
            // service: the port and "no SOAP" are set on the adaptor parameters the program builds.
            var adaptorParams = new AdaptorParams(device);
            adaptorParams.AdaptorSnmpParams.Port = port ?? _port;
            adaptorParams.AdaptorSoapParams.IsUseSoap = false;
            return DeviceController.GetController(device.GetModelName(), adaptorParams, device.BrandName);
        }

        private static RequestResult Read(IDeviceController controller, int propertyId)
        {
            var result = (RequestResult)controller.GetProperty(propertyId);
            Assert.That(result.isError(), Is.False, $"property {propertyId}: error {result.getError()}");
            return result;
        }

        internal static int FreeUdpPort()
        {
            using var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        }

        /// <summary>Sets one object of the stand-in printer at the port over SNMP v2c (community public) and waits for its answer.</summary>
        internal static void SnmpSet(int port, Lextm.SharpSnmpLib.Variable variable)
        {
            var set = new Lextm.SharpSnmpLib.Messaging.SetRequestMessage(1, Lextm.SharpSnmpLib.VersionCode.V2, new Lextm.SharpSnmpLib.OctetString("public"), [variable]).ToBytes();
            using var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)) { Client = { ReceiveTimeout = 5000 } };
            udp.Send(set, set.Length, new IPEndPoint(IPAddress.Loopback, port));
            var from = new IPEndPoint(IPAddress.Any, 0);
            udp.Receive(ref from);
        }

        internal static int FreeTcpPort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// The stand-in printer built beside the tests (Backend.slnx builds it); built here when
        /// missing.
        /// </summary>
        internal static string PrinterDll() => StubDll("Printer");

        /// <summary>
        /// The stand-in of stubs/ of this name, built beside the tests (Backend.slnx builds it);
        /// built here when missing.
        /// </summary>
        internal static string StubDll(string name)
        {
            var root = new DirectoryInfo(TestContext.CurrentContext.TestDirectory);
            while (root != null && !File.Exists(Path.Combine(root.FullName, "Backend.slnx")))
            {
                root = root.Parent;
            }
            Assert.That(root, Is.Not.Null, "repository root not found");
            string project = Path.Combine(root.FullName, "stubs", name);
            string dll = Directory.Exists(Path.Combine(project, "bin"))
                ? Directory.GetFiles(Path.Combine(project, "bin"), name + ".dll", SearchOption.AllDirectories).FirstOrDefault()
                : null;
            if (dll == null)
            {
                using var build = Process.Start("dotnet", $"build \"{project}\" -v:q -nologo");
                build.WaitForExit();
                dll = Directory.GetFiles(Path.Combine(project, "bin"), name + ".dll", SearchOption.AllDirectories).First();
            }
            return dll;
        }
    }

    /// <summary>
    /// A fixture whose tests talk to the stand-in printer, started once on a free loopback UDP port
    /// (its SNMP port, _port) and stopped after the last test.
    /// </summary>
    public abstract class StandInPrinterFixture
    {
        private Process _printer;
        protected int _port;

        [OneTimeSetUp]
        public void StartPrinter()
        {
            _port = DeviceControllerTest.FreeUdpPort();
            _printer = DeviceControllerTest.StartStandInPrinter($"{_port}");
        }

        [OneTimeTearDown]
        public void StopPrinter()
        {
            DeviceControllerTest.StopStandInPrinter(_printer);
        }
    }
}
