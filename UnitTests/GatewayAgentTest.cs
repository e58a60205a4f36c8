/*
 * Checks the gateway, Minezo import and device-model code against a Firebird database of the
 * fixture's own, through both direct calls and the program's lookup tables. CreateDatabase runs
 * once before the tests. It creates the database, builds a provider whose AppSettings name it, and
 * installs that provider as the global IoC container. The data-access objects the tests then
 * create with no arguments store into that database, as the later read-backs through
 * _connectionString show. The fixture is non-parallel because that container is one static
 * instance, which other fixtures replace with their own.
 */
using System.Text;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using NUnit.Framework;
using OBROVIK.DataAccess.DbController;
using OBROVIK.Manager.Task.Service;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.DataAccess.Data.Gateway;
using VELRITIX.DataAccess.Data.Gateway.Model;
using VELRITIX.DataAccess.Data.ImportMinezo;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Gateway;
using VELRITIX.Utility.DomainModel.ImportMinezo;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The jobs at their joints: the gateway agent that 052's GatewayDataAccess keeps on the
    /// program's Firebird schema (a database of this fixture's own), and the operations that the
    /// registration, Minezo import, gateway, certificate and optional functions services schedule,
    /// each handed to the service whose worker runs it, the agent information the gateway sends and
    /// the option kits a model lists.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class GatewayAgentTest
    {
        /// <summary>
        /// Owned by the fixture from OneTimeSetUp until it is disposed in OneTimeTearDown; the IoC
        /// container points at it for all tests here.
        /// </summary>
        private ServiceProvider _provider;
        /// <summary>
        /// Kept so a test can open its own controller on the same database and check what a
        /// data-access call committed.
        /// </summary>
        private string _connectionString;

        [OneTimeSetUp]
        public void CreateDatabase()
        {
            // The Configure lambda runs only when the options are first resolved, and it reads the
            // connection string captured here at that time.
            var connectionString = _connectionString = TestDatabase.Create("ndmdb_agent");
            var services = new ServiceCollection();
            services.AddLogging();
            services.Configure<AppSettings>(settings =>
            {
                settings.DatabaseSettings = TestDatabase.Settings;
                settings.ConnectionString = connectionString;
            });
            _provider = services.BuildServiceProvider();
            // Every later `new GatewayDataAccess()` or `new ImportMinezoDataAccess()` in this
            // fixture relies on this container being the installed one.
            IoC.CreateIoC(InversionOfControl.Instance(_provider));
        }

        [OneTimeTearDown]
        public void TearDown()
        {
            _provider.Dispose();
        }

        [Test]
        public void AgentIsStoredReadBackGivenANewTokenAndDeleted()
        {
            var access = new GatewayDataAccess();
            // The check needs the agent table to start empty: with no row, GetAgentSettings gives
            // null rather than an empty object.
            Assert.That(access.GetAgentSettings(), Is.Null);

            var id = access.CreateAgent(new CreateAgent
            {
                AgentId = "ndmgw-001122334455", DeviceRestURL = "http://127.0.0.1:18080", UserName = "fleet", AccessCode = "code-1",
                ConnectionMode = ConnectionMode.Online, DeviceRegistraionMode = DeviceRegistrationMode.TETHERED,
                AccessToken = "access-1", RefreshToken = "refresh-1"
            });

            // The returned id is the new row's key, so any positive value passes.
            Assert.That(id, Is.GreaterThan(0));
            var stored = access.GetAgentSettings();
            // Password and Description are never set in CreateAgent, yet they come back as empty
            // strings, not null.
            Assert.That((stored.AgentId, stored.DeviceRestURL, stored.UserName, stored.Password, stored.Description, stored.AccessCode),
                Is.EqualTo(("ndmgw-001122334455", "http://127.0.0.1:18080", "fleet", "", "", "code-1")));
            Assert.That((stored.ConnectionMode, stored.DeviceRegistraionMode, stored.AccessToken, stored.RefreshToken),
                Is.EqualTo((ConnectionMode.Online, DeviceRegistrationMode.TETHERED, "access-1", "refresh-1")));

            // The return value is the count of rows changed, which is 1 for the single stored
            // agent.
            Assert.That(access.UpdateAccessToken("access-2"), Is.EqualTo(1));
            Assert.That(access.GetAgentSettings().AccessToken, Is.EqualTo("access-2"));

            // The first delete removes the row and gives true; the second finds no matching agent
            // id and gives false, with the table empty again between them.
            Assert.That(access.DeleteAgent("ndmgw-001122334455"), Is.True);
            Assert.That(access.GetAgentSettings(), Is.Null);
            Assert.That(access.DeleteAgent("ndmgw-001122334455"), Is.False);
        }

        [Test]
        public void ScheduledOperationsGoToTheServicesWhoseWorkersRunThem()
        {
            // Assert.Multiple reports every wrong mapping at once. One service can take several
            // operation types, as DeviceRegistration takes both registration and unregistration.
            // Related operations can also split, as a certificate import and a certificate package
            // import go to different services.
            Assert.Multiple(() =>
            {
                Assert.That(OperationServiceLocator.GetService(OperationType.DeviceRegistration), Is.EqualTo(ServiceName.DeviceRegistration));
                Assert.That(OperationServiceLocator.GetService(OperationType.DeviceUnregistration), Is.EqualTo(ServiceName.DeviceRegistration));
                Assert.That(OperationServiceLocator.GetService(OperationType.ImportMinezoDevices), Is.EqualTo(ServiceName.ImportMinezo));
                Assert.That(OperationServiceLocator.GetService(OperationType.GatewayDeviceRegistration), Is.EqualTo(ServiceName.GatewayDeviceRegistrationService));
                Assert.That(OperationServiceLocator.GetService(OperationType.SendStatusUpdate), Is.EqualTo(ServiceName.GatewayDeviceRegistrationService));
                Assert.That(OperationServiceLocator.GetService(OperationType.ImportCertificate), Is.EqualTo(ServiceName.CertificateManagement));
                Assert.That(OperationServiceLocator.GetService(OperationType.ImportCertificatePackage), Is.EqualTo(ServiceName.SCEPServiceFramework));
                Assert.That(OperationServiceLocator.GetService(OperationType.UnenrollCertificatesFromSystem), Is.EqualTo(ServiceName.SCEPServiceFramework));
                Assert.That(OperationServiceLocator.GetService(OperationType.GetListOF), Is.EqualTo(ServiceName.OptionalFunctions));
            });
        }

        [Test]
        public void AMinezoScriptStatementWithADecimalOrCutOffInItsValuesIsSkipped()
        {
            // 101's scanner and its SqlScanner/ parser: 45.5 and the end of input each end a values list.
            const string script = "INSERT INTO npdm_printer (mo_id, print_speed) VALUES ('1', 45.5);\n" +
                "INSERT INTO npdm_printer (mo_id, print_speed) VALUES ('2', 45);\n" +
                "INSERT INTO npdm_printer (mo_id, print_speed) VALUES ('3'";
            // The scanner reads the script from a UTF-8 stream, so the cut-off third statement is
            // truly the end of input.
            using var reader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(script)));
            // Parsing runs on its own task so that Wait can bound it. If the scanner loops on the
            // decimal or the cut-off input, the test fails after five seconds instead of hanging.
            var parse = Task.Run(() => new VELRITIX.Worker.ImportMinezo.Service.SqlScanner.SqlParser(
                new VELRITIX.Worker.ImportMinezo.Service.SqlScanner.SqlScanner(reader, NullLogger.Instance)).Parse());

            Assert.That(parse.Wait(5000), Is.True);
            // Only the second statement survives: the first statement's values end at 45.5 and the
            // third's at end of input, so the single parsed statement's first value is "2".
            Assert.That(parse.Result.Select(s => s.Values[0]), Is.EqualTo(new[] { "2" }));
        }

        [Test]
        public void AnAdapterWithoutIPv4SettingsGivesTheAgentItsMacAndNoAssetNumber()
        {
            // What the gateway's network information holds for an adapter with a MAC and no IPv4 address.
            var netInfo = new NetGW.Utility.DomainModel.Gateway.NetworkInterfaceInformation
            {
                MACAddress = "001122334455", NetworkInformation = new VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.NetworkInformation()
            };

            var unique = new NetGW.Service.Gateway.Service.AgentInformationManager(
                Microsoft.Extensions.Logging.Abstractions.NullLogger<VELRITIX.Service.Gateway.Service.Abstract.IAgentInformationManager>.Instance)
                .GetAgentUniqueInformation("Gateway", netInfo).Result;

            // With an empty NetworkInformation, the description passes through unchanged, the MAC
            // comes from the adapter, and no asset number is derived.
            Assert.That((unique.Description, unique.MacAddress, unique.AssetNumber), Is.EqualTo(("Gateway", "001122334455", (string)null)));
        }

        [Test]
        public void AMinezoDeviceThatIsNotInTheDatabaseIsImported()
        {
            // The worker's call: a new colour device with a duplexer, over SSL and SNMPv3 with encryption.
            var device = new DeviceImportInfo { DeviceId = "minezo-device-1", ModelName = "Stand-in Printer 4000", IpAddress = "127.0.0.1", IsColor = true, SupportDuplexer = true };
            // The chained assignment sets all three flags to true: SSL, SNMPv3 authentication and
            // SNMPv3 encryption.
            device.ConnParams.IsUseSSL = device.ConnParams.SnmpV3Authentycation = device.ConnParams.SnmpV3IsEncryption = true;
            // The collection initializer adds the device to the Devices list that ParseInfo
            // already holds.
            new ImportMinezoDataAccess().Import(new ParseInfo { Devices = { device } });

            // A separate controller on the same settings and connection string reads the committed
            // row. NUnit compares numbers across types, so a 64-bit count still equals 1.
            using var controller = DatabaseFactory.CreateController(TestDatabase.Settings, _connectionString);
            Assert.That(controller.ExecuteScalar(@"SELECT COUNT(*) FROM ""Device"" WHERE ""device_id"" = 'minezo-device-1'"), Is.EqualTo(1));
            // The IsColor flag given on import comes back through the gateway's registration info
            // as SupportColorMono.
            Assert.That(new GatewayDataAccess().GetDeviceRegistrationInfo("minezo-device-1").SupportColorMono, Is.True);
        }

        [Test]
        public void TheModelTablesListTheOptionKitsThatARefreshReadsFromTheDevice()
        {
            // 2147152 (0x200000 + 50000) is read from the model's tables; no device is asked.
            var device = new DeviceAdaptorParams { IpAddress = "127.0.0.1", ModelName = "Stand-in Printer 4000", BrandName = DeviceController.GeneralController };
            var adaptorParams = new AdaptorParams(device);
            // With SOAP off, the controller has no SOAP path to the loopback address.
            adaptorParams.AdaptorSoapParams.IsUseSoap = false;
            // GetProperty returns an object, which is cast to read its VectorValue; the kits are
            // compared in the order the model tables list them.
            var kits = (RequestResult)DeviceController.GetController(device.GetModelName(), adaptorParams, device.BrandName).GetProperty(2147152);

            Assert.That(kits.VectorValue, Is.EqualTo(new[] { "Internet FAX Kit", "Card Authentication Kit" }));
        }
    }
}
