/*
 * Checks pieces of discovery, licensing and restart handling that need no printer. These are
 * reading discovered device ids from a task's operation results, mapping authentication modes, and
 * storing and deactivating licensed features and finding device ids by address, each on its own
 * Firebird database. It also checks that restart type names compare equal. Each test that uses the
 * container builds its own provider and installs it with IoC.CreateIoC before making the object
 * under test, so every such test replaces global state that the next test overwrites.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using Newtonsoft.Json;
using NUnit.Framework;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using VELRITIX.DataAccess.Data.Device;
using DiscoveryManagerService = VELRITIX.Manager.Discovery.Services.DiscoveryManager;
using VELRITIX.Utility.DomainModel.LicenseActivation;
using VELRITIX.Utility.DomainModel.Restart.Enums;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The pieces that need no printer: the devices a discovery task found, the stored
    /// licensed features (on a database of this fixture's own) and the restart type names.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DiscoveryStoreTest
    {
        /// <summary>
        /// Three device operations are given: a success naming a device, a failure with no device
        /// id, and a success naming the same device next to an operation whose ResultJson is not
        /// JSON at all. Exactly one id is expected, so the duplicate is not repeated, the failed
        /// result adds nothing and the unparsable result does not make the call throw.
        /// </summary>
        [Test]
        public async Task TheDiscoveredDevicesAreTheSuccessfulJobResultsThatTheWorkerHandedOn()
        {
            // Operation results as 095's worker stores them: its job result under "Result".
            var details = new TaskDetailsResult
            {
                DeviceOperations = new List<DeviceOperationsDetails>
                {
                    new() { OperationDetails = new List<OperationResult> { Operation(1, "{\"jobResult\":0,\"deviceId\":\"PD_GESN0000TEST01\",\"deviceIp\":\"127.0.0.1\"}") } },
                    new() { OperationDetails = new List<OperationResult> { Operation(2, "{\"jobResult\":1,\"jobDetails\":\"No devices were found\",\"deviceId\":null}") } },
                    new() { OperationDetails = new List<OperationResult> { Operation(3, "{\"jobResult\":0,\"deviceId\":\"PD_GESN0000TEST01\"}"), new() { OperationId = 4, ResultJson = "not json" } } }
                }
            };
            // The mock answers only for task 7, the id passed to GetDiscoveredDevices below.
            var taskManager = new Mock<ITaskManagerClient>();
            taskManager.Setup(t => t.GetTaskDetailsWithResult(7)).ReturnsAsync(details);
            var services = new ServiceCollection();
            services.AddSingleton(taskManager.Object);
            // The manager's constructor takes no task manager client, so this container is the
            // only way the mock can reach it.
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));

            var manager = new DiscoveryManagerService(NullLogger<DiscoveryManagerService>.Instance, new Mock<IRegistryClient>().Object);

            // Is.EqualTo on a sequence also checks the count: one element, not two copies of the
            // same id.
            Assert.That(await manager.GetDiscoveredDevices(7), Is.EqualTo(new[] { "PD_GESN0000TEST01" }));
        }

        /// <summary>
        /// A DeviceSetting authentication type must come out as the string "DeviceSetting" in the
        /// login parameters. The text "LocalAuthentication" must parse to AuthenticateMode.Local
        /// rather than to a value of the same name.
        /// </summary>
        [Test]
        public void DiscoverySignsInAndStoresTheAuthenticationModeAsTheDevicesOwnValues()
        {
            // 095's adaptor parameters for a discovery set to the device's setting sign in as 017's
            // adaptor parameters of the stored device do, and its SNMP engine's authentication
            // mode is stored under the number the connection settings read (091) stores.
            var login = App.Adaptors.AdaptorParamsFactory.CreateAdaptorParams(new VELRITIX.Utility.DomainModel.Device.DeviceConnectionParams
            {
                AuthenticationType = VELRITIX.Utility.DomainModel.Device.Enums.AuthenticateModeValues.DeviceSetting
            }, System.Net.IPAddress.Loopback).AdaptorLoginParams;

            // The factory is given the loopback address only because it needs one to build the
            // parameters; no device is contacted.
            Assert.That(login.AuthenticationMode, Is.EqualTo("DeviceSetting"));
            Assert.That(App.Adaptors.AdaptorParamsFactory.ParseAuthenticateMode("LocalAuthentication"), Is.EqualTo(VELRITIX.Utility.DomainModel.Device.Enums.AuthenticateMode.Local));
        }

        /// <summary>
        /// Three activations are made, two of them for SCEP. Two rows are expected, and the later
        /// key replaces the earlier one. Deactivating returns 1 the first time and 0 the second,
        /// and only SCEP goes.
        /// </summary>
        [Test]
        public void LicensedFeaturesAreStoredOncePerFeatureAndDeactivated()
        {
            // Each database test uses its own database name, so rows from the range test cannot
            // show up here.
            string connectionString = TestDatabase.Create("ndmdb_lf");
            var services = new ServiceCollection();
            // The tuple assignment sets both settings in one lambda; LicenseFeatureDataAccess has
            // no constructor arguments, so it can only find the database through these options in
            // the container.
            services.Configure<AppSettings>(settings => (settings.DatabaseSettings, settings.ConnectionString) = (TestDatabase.Settings, connectionString));
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            var features = new LicenseFeatureDataAccess();

            // This holds only because the database was just created.
            Assert.That(features.GetAllLicensedFeaturesInfo(), Is.Empty);
            features.ActivateFeatures(Activation("SCEP", "key-1"));
            features.ActivateFeatures(Activation("RemoteServices", "key-2"));
            features.ActivateFeatures(Activation("SCEP", "key-3"));

            // A fresh instance is used, so the count comes from the database and not from anything
            // the first instance holds.
            Assert.That(new LicenseFeatureDataAccess().GetAllLicensedFeaturesInfo(), Has.Count.EqualTo(2));
            Assert.That(features.GetSpecificLicensedFeatureInfo("SCEP").ActivationKey, Is.EqualTo("key-3"));
            // The second call finds nothing left to deactivate, which shows the first one took
            // effect.
            Assert.That(features.DeactivateLicensedFeature("SCEP"), Is.EqualTo(1));
            Assert.That(features.DeactivateLicensedFeature("SCEP"), Is.EqualTo(0));
            Assert.That(features.GetSpecificLicensedFeatureInfo("SCEP"), Is.Null);
            // The RemoteServices row is untouched by the SCEP deactivation and still carries the
            // company name from Activation.
            Assert.That(features.GetSpecificLicensedFeatureInfo("RemoteServices").CompanyName, Is.EqualTo("Example Ltd"));
        }

        /// <summary>
        /// Only devices with a row in the Device table are expected. TEST03 has an interface row
        /// but no Device row, so it must be left out even though its address is in the list.
        /// </summary>
        [Test]
        public void TheDevicesAtTheAddressesOfADiscoveryOfARangeAreFoundOnFirebird()
        {
            string connectionString = TestDatabase.Create("ndmdb_dr");
            var services = new ServiceCollection();
            services.Configure<AppSettings>(settings => (settings.DatabaseSettings, settings.ConnectionString) = (TestDatabase.Settings, connectionString));
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            using (var connection = new FbConnection(connectionString))
            {
                connection.Open();
                // EXECUTE BLOCK runs all five inserts as one statement on one connection. The
                // connection is disposed before the data access code opens its own.
                new FbCommand(@"EXECUTE BLOCK AS BEGIN
                    INSERT INTO ""DeviceNetworkInterfaces"" (""device_id"", ""ip_address"") VALUES ('PD_KYSN0000TEST01', '127.0.0.1');
                    INSERT INTO ""DeviceNetworkInterfaces"" (""device_id"", ""ip_address"") VALUES ('PD_KYSN0000TEST02', '127.0.0.2');
                    INSERT INTO ""DeviceNetworkInterfaces"" (""device_id"", ""ip_address"") VALUES ('PD_KYSN0000TEST03', '127.0.0.3');
                    INSERT INTO ""Device"" (""device_id"", ""ip_address"") VALUES ('PD_KYSN0000TEST01', '127.0.0.1');
                    INSERT INTO ""Device"" (""device_id"", ""ip_address"") VALUES ('PD_KYSN0000TEST02', '127.0.0.2');
                END", connection).ExecuteNonQuery();
            }

            // A range of 250 addresses, more than one Firebird statement takes as parameters; the
            // device at 127.0.0.3 is deleted (its Device row is gone, its interface row stays).
            var addresses = Enumerable.Range(1, 250).Select(i => "127.0.0." + i).ToList();

            // Of the 250 addresses, only the first three have any rows, and only the first two of
            // those have Device rows.
            Assert.That(new DeviceDataAccess().GetDeviceIds(addresses, false), Is.EquivalentTo(new[] { "PD_KYSN0000TEST01", "PD_KYSN0000TEST02" }));
        }

        /// <summary>
        /// Several RestartType names must be the same values. A request naming "RestartNetwork"
        /// must therefore deserialize to the same value as Network.
        /// </summary>
        [Test]
        public void TheRestartWorkersNamesAreTheNamesTheRequestsCarry()
        {
            Assert.That(RestartType.PowerCycle, Is.EqualTo(RestartType.RestartDevice));
            Assert.That(RestartType.Network, Is.EqualTo(RestartType.RestartNetwork));
            // StringEnumConverter is needed because the JSON holds the member name as a string,
            // not its number.
            Assert.That(JsonConvert.DeserializeObject<RestartType>("\"RestartNetwork\"", new Newtonsoft.Json.Converters.StringEnumConverter()), Is.EqualTo(RestartType.Network));
        }

        /// <summary>
        /// Nests the job result twice, as the stored results are read. The job JSON goes as a
        /// string under AdditionalParams["Result"], and that whole object is serialized again into
        /// ResultJson.
        /// </summary>
        private static OperationResult Operation(int id, string jobResult)
        {
            var result = new OperationDetailedJSONResult { AdditionalParams = new Dictionary<string, string> { ["Result"] = jobResult } };
            return new OperationResult { OperationId = id, ResultJson = JsonConvert.SerializeObject(result) };
        }

        /// <summary>
        /// The company name and PIN are fixed, so only the feature name and key differ between
        /// activations.
        /// </summary>
        private static LicenseFeatureActivation Activation(string feature, string key)
        {
            return new LicenseFeatureActivation { FeatureName = feature, ActivationKey = key, CompanyName = "Example Ltd", PIN = "1234" };
        }
    }
}
