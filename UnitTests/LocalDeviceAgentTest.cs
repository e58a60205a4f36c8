using System.Diagnostics;
using System.Net.Sockets;
using LocalDeviceAgent;
using NUnit.Framework;
using VELRITIX.AccessDevice.DeviceController;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// 110's local device agent, started under Mono as the README says (Backend.slnx builds it),
    /// reached by 017's own client at the address UsbDeviceController gives it. Here no print
    /// spooler is there, so the agent serves no printer and answers as its own code does.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class LocalDeviceAgentTest
    {
        private const string Address = "http://127.0.0.1:9000/Jalrovik/LDA/";
        private Process _agent;
        private string _lockFile;

        [OneTimeSetUp]
        public void StartAgent()
        {
            var root = new DirectoryInfo(TestContext.CurrentContext.TestDirectory);
            while (root != null && !File.Exists(Path.Combine(root.FullName, "Backend.slnx")))
            {
                root = root.Parent;
            }
            string bin = Path.Combine(root.FullName, "110_LDAService", "src", "bin");
            string exe = Directory.Exists(bin) ? Directory.GetFiles(bin, "LDAService.exe", SearchOption.AllDirectories).FirstOrDefault() : null;
            Assert.That(exe, Is.Not.Null, "110_LDAService/src is not built");
            _lockFile = Path.Combine(Path.GetTempPath(), "lda-test-" + Guid.NewGuid() + ".lock");
            // -d: mono-service loads the program's assemblies from its working directory.
            _agent = Process.Start(new ProcessStartInfo("mono-service", $"--no-daemon -d:\"{Path.GetDirectoryName(exe)}\" -l:\"{_lockFile}\" \"{exe}\"") { UseShellExecute = false });
            for (var i = 0; i < 100 && !_agent.HasExited; i++)
            {
                try
                {
                    using var probe = new TcpClient("127.0.0.1", 9000);
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(300);
                }
            }
            Assert.Fail("the agent does not listen on port 9000");
        }

        [OneTimeTearDown]
        public void StopAgent()
        {
            if (_agent is { HasExited: false })
            {
                _agent.Kill();
            }
            _agent?.Dispose();
            if (_lockFile != null)
            {
                File.Delete(_lockFile);
            }
        }

        [Test]
        public async Task TheAgentAnswersTheDeviceControllersClient()
        {
            Assert.That(await UsbDeviceController.GetDevicesSerialNumbers("127.0.0.1"), Is.Empty);

            var client = new LDAServiceClient(LDAServiceClient.EndpointConfiguration.BasicHttpBinding_ILDAService, Address);
            var supported = await client.GetSupportedPropertiesAsync(new GetSupportedPropertiesRequest());
            // The ids of 001's operator table, among them the serial number and the brand name.
            Assert.That(supported.GetSupportedPropertiesResult, Is.SupersetOf(new[] { 5012, 5041 }));

            var value = (RequestResult)new UsbDeviceController(null, "127.0.0.1", "NO-SUCH-SERIAL").GetProperty(5041);
            Assert.That(value.StringValue, Is.EqualTo("ERROR: Specified printer is unavailable."));
            var error = await client.GetLastErrorAsync(new GetLastErrorRequest("NO-SUCH-SERIAL"));
            Assert.That(error.GetLastErrorResult, Is.EqualTo((int)LDAErrors.KERR_NO_PRINTER));
            await client.CloseAsync();
        }
    }
}
