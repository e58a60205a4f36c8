/*
 * Exercises the request checks of DiscoveryManagerController.Discover with NUnit and Moq. Each
 * test builds a DiscoveryDetails request, calls Discover on a controller rebuilt in SetUp with
 * fresh mocks, blocks on the returned task, and checks whether the action result is a 400
 * BadRequestObjectResult or a 200 OkObjectResult. Tests for bad input leave the mocks
 * unconfigured. Tests that expect success first stub GetDefaultDiscoverySettings and
 * GetActiveDiscoveryTaskId. Two private helpers supply a request with every discovery type filled
 * in and the settings object that the stub hands back.
 */
using System.Collections.Generic;
using VELRITIX.Manager.Discovery.Controllers;
using VELRITIX.Manager.Discovery.Services;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Moq;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.DiscoveryManager.Controllers
{
    /// <summary>
    /// NUnit runs the SetUp method before every test in this fixture, so no test shares mock state
    /// or stubs with another.
    /// </summary>
    [TestFixture()]
    public class DiscoveryManagerControllerTests
    {
        /// <summary>
        /// Each test that expects a 200 configures this mock before calling Discover. Tests that
        /// expect a 400 leave it bare, so any call on it gets Moq's default return values.
        /// </summary>
        private Mock<IDiscoveryManager> _discoveryManagerMock;
        /// <summary>
        /// Passed to the controller constructor only. No test configures or verifies it.
        /// </summary>
        private Mock<IRegistryClient> _registryClient;
        private DiscoveryManagerController _discoveryManagerController;
        /// <summary>
        /// Handed to the controller but never set up or checked, so a loose mock absorbs any audit
        /// calls.
        /// </summary>
        private Mock<IAuditLogManager> _auditLogManager;
        
        /// <summary>
        /// Test case source for the address tests: it yields one case whose argument is an empty
        /// string list. That case sits beside the null case, so both "no list" and "list with zero
        /// items" are expected to give a 400.
        /// </summary>
        private static IEnumerable<IEnumerable<string>> emptyAddressesColleciton = new List<List<string>>() { new List<string>() };
        /// <summary>
        /// Same idea as the address source but for ranges: one case whose argument is an empty
        /// DiscoveryRange list.
        /// </summary>
        private static IEnumerable<IEnumerable<DiscoveryRange>> emptyDiscoveryRangesColleciton = new List<List<DiscoveryRange>>() { new List<DiscoveryRange>() };
        /// <summary>
        /// One schedule whose Time is null. It is used together with a null schedule to cover both
        /// a missing schedule and a schedule with no time.
        /// </summary>
        private static IEnumerable<DiscoverySchedule> scheduleWithEmptyTime = new List<DiscoverySchedule>() { new DiscoverySchedule() { Time = null } };

        /// <summary>
        /// Rebuilds all mocks and a new controller before each test, so a Setup call made in one
        /// test cannot change the outcome of another.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            // A plain loose logger mock. Its calls are neither stubbed nor checked.
            var logger = new Mock<ILogger<DiscoveryManagerController>>();
            
            _discoveryManagerMock = new Mock<IDiscoveryManager>();
            _registryClient = new Mock<IRegistryClient>();
            _auditLogManager = new Mock<IAuditLogManager>();
            // The constructor argument order is logger, discovery manager, registry client, audit
            // log manager; if the constructor signature changes, this line must change with it.
            _discoveryManagerController = new DiscoveryManagerController(logger.Object, _discoveryManagerMock.Object, _registryClient.Object, _auditLogManager.Object);
        }


        #region basic conditions validation

        /// <summary>
        /// A single null case shows that a missing request body must give a 400 and not an
        /// exception.
        /// </summary>
        [TestCase(null)]
        public void Discover_ParameterIsNull_BadRequestResult(DiscoveryDetails discoveryDetails)
        {
            // Reading .Result blocks until the async action finishes. An exception thrown inside
            // Discover would come out here wrapped in an AggregateException, not as an action
            // result.
            var result = _discoveryManagerController.Discover(discoveryDetails).Result;

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        /// <summary>
        /// Connection parameters are present here, so the 400 can only come from all four discovery
        /// options being null.
        /// </summary>
        [Test]
        public void Discover_DiscoveryTypeIsNotSpecified_BadRequestResult()
        {
            var discoveryDetails = new DiscoveryDetails
            {
                ByLocalNetwork = null,
                ByAddresses = null,
                ByRangesAddresses = null,
                ByImportingAddresses = null,
                DeviceConnectionParams = new DeviceConnectionParams()
            };
            var result = _discoveryManagerController.Discover(discoveryDetails).Result;

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        #endregion basic conditions validation

        #region By local network validation
        /// <summary>
        /// All four true/false combinations. Only the false,false case has no IP version selected,
        /// and only that case is expected to fail.
        /// </summary>
        [TestCase(true, true)]
        [TestCase(true, false)]
        [TestCase(false, true)]
        [TestCase(false, false)]
        public void Discover_DifferentProtocolVersionsForLocalNetworkDiscovering_OkResultIfAnyVersionSpecified(bool useIpV4, bool useIpV6)
        {
            var discoveryDetails = new DiscoveryDetails
            {
                ByLocalNetwork = new ByLocalNetwork
                {
                    UseIPv4 = useIpV4,
                    UseIPv6 = useIpV6
                },
                DeviceConnectionParams = new DeviceConnectionParams()
            };
            // Returns a fully populated settings object for either value of the bool argument, so
            // the test does not depend on which flag the controller passes.
            _discoveryManagerMock.Setup(m => m.GetDefaultDiscoverySettings(It.IsAny<bool>())).Returns(SetupDiscoverySettings());
            // Overrides Moq's default of 0 for an int return with -1. The success tests all use
            // this same value.
            _discoveryManagerMock.Setup(m => m.GetActiveDiscoveryTaskId()).Returns(-1);

            var result = _discoveryManagerController.Discover(discoveryDetails).Result;

            // For example (true,false) or (false,true) takes this branch and must give 200;
            // (false,false) falls to the else branch and must give 400.
            if (useIpV4 || useIpV6)
            {
                ClassicAssert.NotNull(result);
                ClassicAssert.IsTrue(result is OkObjectResult);
                ClassicAssert.AreEqual(200, (result as OkObjectResult).StatusCode);
            }
            else
            {
                ClassicAssert.NotNull(result);
                ClassicAssert.IsTrue(result is BadRequestObjectResult);
                ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
            }
        }
        #endregion By local network validation

        #region By IP Addresses validation

        /// <summary>
        /// Runs twice: once with null and once with the empty list from emptyAddressesColleciton.
        /// Both are expected to be rejected.
        /// </summary>
        [Test]
        [TestCase(null)]
        [TestCaseSource(nameof(emptyAddressesColleciton))]
        public void Discover_EmptyIpAddressesList_BadRequestResult(IEnumerable<string> addresses)
        {
            // Only ByAddresses is set. The other discovery types stay null, so the result depends
            // on the address list alone.
            var discoveryDetails = new DiscoveryDetails
            {
                ByAddresses = new ByAddresses
                {
                    Addresses = addresses
                },
                DeviceConnectionParams = new DeviceConnectionParams()
            };

            var result = _discoveryManagerController.Discover(discoveryDetails).Result;

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        /// <summary>
        /// One dotted IPv4 address is enough for the address option to count as valid.
        /// </summary>
        [Test]
        public void Discover_ValidIpAddressesList_OkResult()
        {
            var discoveryDetails = new DiscoveryDetails
            {
                ByAddresses = new ByAddresses
                {
                    Addresses = new List<string>() { "192.168.50.19" }
                },
                DeviceConnectionParams = new DeviceConnectionParams()
            };
            // The same two stubs as in the local network test. Without them, any call to these
            // members would return null and 0.
            _discoveryManagerMock.Setup(m => m.GetDefaultDiscoverySettings(It.IsAny<bool>())).Returns(SetupDiscoverySettings());
            _discoveryManagerMock.Setup(m => m.GetActiveDiscoveryTaskId()).Returns(-1);

            var result = _discoveryManagerController.Discover(discoveryDetails).Result;

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);
            ClassicAssert.AreEqual(200, (result as OkObjectResult).StatusCode);
        }
        #endregion By IP Addresses validation

        #region By IP address ranges validation

        /// <summary>
        /// Mirrors the address test for ranges: a null range list and an empty range list must both
        /// give a 400.
        /// </summary>
        [Test]
        [TestCase(null)]
        [TestCaseSource(nameof(emptyDiscoveryRangesColleciton))]
        public void Discover_EmptyRangeIpAddressesList_BadRequestResult(IEnumerable<DiscoveryRange> discoveryRange)
        {
            var discoveryDetails = new DiscoveryDetails
            {
                ByRangesAddresses = new ByRangesAddresses
                {
                    RangesAddresses = discoveryRange
                },
                DeviceConnectionParams = new DeviceConnectionParams()
            };

            var result = _discoveryManagerController.Discover(discoveryDetails).Result;

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        /// <summary>
        /// A single range whose start is just below its end is expected to pass.
        /// </summary>
        [Test]
        public void Discover_ValidRangeIpAddressesList_OkResult()
        {
            var discoveryDetails = new DiscoveryDetails
            {
                ByRangesAddresses = new ByRangesAddresses
                {
                    RangesAddresses = new List<DiscoveryRange>() { new DiscoveryRange { StartIp = "192.168.50.19", EndIp = "192.168.50.20" } }
                },
                DeviceConnectionParams = new DeviceConnectionParams()
            };
            _discoveryManagerMock.Setup(m => m.GetDefaultDiscoverySettings(It.IsAny<bool>())).Returns(SetupDiscoverySettings());
            _discoveryManagerMock.Setup(m => m.GetActiveDiscoveryTaskId()).Returns(-1);

            var result = _discoveryManagerController.Discover(discoveryDetails).Result;

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);
            ClassicAssert.AreEqual(200, (result as OkObjectResult).StatusCode);
        }

        #endregion By IP address ranges validation

        #region By Import validation

        /// <summary>
        /// The import option follows the same rule as the direct address option: a null or empty
        /// list gives a 400.
        /// </summary>
        [Test]
        [TestCase(null)]
        [TestCaseSource(nameof(emptyAddressesColleciton))]
        public void Discover_EmptyImportingIpAddressesList_BadRequestResult(IEnumerable<string> addresses)
        {
            var discoveryDetails = new DiscoveryDetails
            {
                ByImportingAddresses = new ByImportingAddresses
                {
                    Addresses = addresses
                },
                DeviceConnectionParams = new DeviceConnectionParams()
            };

            var result = _discoveryManagerController.Discover(discoveryDetails).Result;

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        /// <summary>
        /// One imported address plus the stubs gives a 200.
        /// </summary>
        [Test]
        public void Discover_ValidImportingIpAddressesList_OkResult()
        {
            var discoveryDetails = new DiscoveryDetails
            {
                ByImportingAddresses = new ByImportingAddresses
                {
                    Addresses = new List<string>() { "192.168.50.19" }
                },
                DeviceConnectionParams = new DeviceConnectionParams()
            };
            _discoveryManagerMock.Setup(m => m.GetDefaultDiscoverySettings(It.IsAny<bool>())).Returns(SetupDiscoverySettings());
            _discoveryManagerMock.Setup(m => m.GetActiveDiscoveryTaskId()).Returns(-1);

            var result = _discoveryManagerController.Discover(discoveryDetails).Result;

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);
            ClassicAssert.AreEqual(200, (result as OkObjectResult).StatusCode);
        }
        #endregion By Import validation

        #region Connection parameter validation
        /// <summary>
        /// Starts from a request where all four discovery types are valid, so the only fault left
        /// is the missing connection parameters.
        /// </summary>
        [Test]
        public void Discover_EmptyConnectionParameters_BadRequestResult()
        {
            var discoveryDetails = SetupDiscoveryDetailsForSuccessfullyCase();
            // Clearing this field alone must turn a request that would otherwise pass into a 400.
            discoveryDetails.DeviceConnectionParams = null;

            var result = _discoveryManagerController.Discover(discoveryDetails).Result;

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        /// <summary>
        /// The counterpart of the previous test: an empty DeviceConnectionParams with default
        /// property values is enough to pass.
        /// </summary>
        [Test]
        public void Discover_ConnectionParametersAreSpecified_OkResult()
        {
            var discoveryDetails = SetupDiscoveryDetailsForSuccessfullyCase();
            discoveryDetails.DeviceConnectionParams = new DeviceConnectionParams();
            _discoveryManagerMock.Setup(m => m.GetDefaultDiscoverySettings(It.IsAny<bool>())).Returns(SetupDiscoverySettings());
            _discoveryManagerMock.Setup(m => m.GetActiveDiscoveryTaskId()).Returns(-1);

            var result = _discoveryManagerController.Discover(discoveryDetails).Result;

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);
            ClassicAssert.AreEqual(200, (result as OkObjectResult).StatusCode);
        }
        #endregion Connection parameter validation

        #region Scheduling options validation

        /// <summary>
        /// Runs with a null schedule and with a schedule whose Time is null. Each of them, with
        /// OnUpdatesToNetworkConfig false, must give a 400.
        /// </summary>
        [Test]
        [TestCase(null)]
        [TestCaseSource(nameof(scheduleWithEmptyTime))]
        public void Discover_InvalidSchedulingOptions_BadRequestResult(DiscoverySchedule schedule)
        {
            var discoveryDetails = SetupDiscoveryDetailsForSuccessfullyCase();
            // OnUpdatesToNetworkConfig is false, so the schedule is the only trigger set for
            // automatic discovery.
            discoveryDetails.AutomaticDiscovery = new AutomaticDiscovery { OnUpdatesToNetworkConfig = false, Schedule = schedule };

            var result = _discoveryManagerController.Discover(discoveryDetails).Result;

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        /// <summary>
        /// A schedule with a time string in hours:minutes form, such as "12:24", is expected to
        /// pass.
        /// </summary>
        [Test]
        public void Discover_ValidSchedulingOptions_OkResult()
        {
            var discoveryDetails = SetupDiscoveryDetailsForSuccessfullyCase();
            // Only the schedule differs from the invalid-scheduling cases; the discovery and
            // connection parts come from the success helper.
            discoveryDetails.AutomaticDiscovery = new AutomaticDiscovery { OnUpdatesToNetworkConfig = false, Schedule = new DiscoverySchedule { Time = "12:24" } };
            _discoveryManagerMock.Setup(m => m.GetDefaultDiscoverySettings(It.IsAny<bool>())).Returns(SetupDiscoverySettings());
            _discoveryManagerMock.Setup(m => m.GetActiveDiscoveryTaskId()).Returns(-1);

            var result = _discoveryManagerController.Discover(discoveryDetails).Result;

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);
            ClassicAssert.AreEqual(200, (result as OkObjectResult).StatusCode);
        }
        
        #endregion Scheduling options validation

        /// <summary>
        /// Builds a request in which every discovery option is valid and connection parameters are
        /// present. Tests then break one field to isolate a single rule.
        /// </summary>
        private DiscoveryDetails SetupDiscoveryDetailsForSuccessfullyCase()
        {
            return new DiscoveryDetails
            {
                ByLocalNetwork = new ByLocalNetwork
                {
                    UseIPv4 = true,
                    UseIPv6 = true
                },
                ByAddresses = new ByAddresses
                {
                    Addresses = new List<string>() { "192.168.50.19" }
                },
                ByRangesAddresses = new ByRangesAddresses
                {
                    RangesAddresses = new List<DiscoveryRange>() { new DiscoveryRange { StartIp = "192.168.50.19", EndIp = "192.168.50.20" } }
                },
                ByImportingAddresses = new ByImportingAddresses
                {
                    Addresses = new List<string>() { "192.168.50.19" }
                },
                DeviceConnectionParams = new DeviceConnectionParams()
            };
        }

        /// <summary>
        /// Builds the object that the GetDefaultDiscoverySettings stub returns. Its address lists
        /// are empty and it has full connection settings, unlike the test requests, which carry
        /// empty connection parameters.
        /// </summary>
        private DiscoveryDetails SetupDiscoverySettings()
        {
            // A new instance is built on each call, so changes the controller makes to the
            // returned settings cannot carry over into another test.
            return new DiscoveryDetails
            {
                ByAddresses = new ByAddresses
                {
                    Addresses = new List<string>()
                },
                ByImportingAddresses = new ByImportingAddresses
                {
                    Addresses = new List<string>()
                },
                ByLocalNetwork = new ByLocalNetwork
                {
                    UseIPv4 = true,
                    UseIPv6 = true
                },
                ByRangesAddresses = new ByRangesAddresses
                {
                    RangesAddresses = new List<DiscoveryRange>
                    {
                        new DiscoveryRange
                        {
                            StartIp = "",
                            EndIp = ""
                        }
                    }
                },
                DeviceConnectionParams = new DeviceConnectionParams
                {
                    AuthenticationType = 0,
                    CommandCenterPassword = "~~~uv/lCepuxIjrNQjQQWlBbPFYA==```",
                    LoginPassword = "~~~uv/EH7QLE22fL5K1QsZYYqn3A==```",
                    LoginUserName = "Admin",
                    IsUseSnmpv1v2 = true,
                    IsUseSnmpv3 = false,
                    ReadCommunity = "public",
                    WriteCommunity = "public",
                    SnmpRetries = 0,
                    SnmpV3Authentycation = false,
                    SnmpV3AuthentycationMethod = AuthProtocol.SHA,
                    SnmpV3EncryptionType = PrivProtocol.DES,
                    SnmpV3IsEncryption = true,
                    SnmpV3Password = "~~~uv/EH7QLE22fL5K1QsZYYqn3A==```",
                    SnmpV3UserName = "Admin",
                    TcpPort = 9100,
                    SnmpTimeout = 10,
                    IsUseSSL = true
                }
            };
        }
    }
}
