/*
 * Tests how DiscoveryManager.InitiateDiscovery gathers discovery targets and hands them to a
 * discovery task scheduler, using NUnit with Moq mocks in place of its collaborators. SetUp builds
 * a fresh manager for every test, registers a mocked IoC container that hands out a clustered
 * scheduler mock, and injects the address provider and task scheduler mocks through properties.
 * Each test stubs the provider to return a target list and the scheduler to return a task id, then
 * runs InitiateDiscovery to completion with .Result. The tests then check, through Verify or
 * through arguments captured by callbacks, whether the provider was consulted, whether scheduling
 * happened once, and whether targets from every source arrive merged and without duplicates.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;
using VELRITIX.Manager.Discovery.Services;
using VELRITIX.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Device;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System.Linq;
using System;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.UnitTests.DiscoveryManager.Manager
{
    [TestFixture]
    public class DiscoveryManagerTests
    {
        /// <summary>
        /// The object under test, rebuilt in SetUp before every test so that no state carries over
        /// between tests.
        /// </summary>
        private VELRITIX.Manager.Discovery.Services.DiscoveryManager _discoveryManager;
        /// <summary>
        /// Returned by the mocked container whenever IoC.Get&lt;IClusteredScheduler&gt; is called;
        /// the tests add no setups or checks on it.
        /// </summary>
        private Mock<IClusteredScheduler> _clusteredSchedulerMock;
        private Mock<ILocalNetworkAddressesProvider> _localNetworkAddressesProvider;
        private Mock<IDiscoveryTaskScheduler> _taskScheduler;

        [SetUp]
        public void SetUp()
        {
            var loggerMock = new Mock<ILogger<VELRITIX.Manager.Discovery.Services.DiscoveryManager>>();
            var registryClient = new Mock<IRegistryClient>();
            _discoveryManager = new VELRITIX.Manager.Discovery.Services.DiscoveryManager(loggerMock.Object, registryClient.Object);

            // The container mock is registered with IoC before its setup is added; this works
            // because Moq setups apply to the same mock object whenever they are added.
            var iocMock = new Mock<IDependencyInjection>();
            IoC.CreateIoC(iocMock.Object);
            _clusteredSchedulerMock = new Mock<IClusteredScheduler>();
            iocMock.Setup(o => o.Get<IClusteredScheduler>()).Returns(_clusteredSchedulerMock.Object);
            _localNetworkAddressesProvider = new Mock<ILocalNetworkAddressesProvider>();
            // Both collaborators are injected as properties after construction, so they must be
            // assigned before InitiateDiscovery is called.
            _discoveryManager.NetworkAddressesProvider = _localNetworkAddressesProvider.Object;
            _taskScheduler = new Mock<IDiscoveryTaskScheduler>();
            _discoveryManager.DiscoveryTaskScheduler = _taskScheduler.Object;
        }

        [Test]
        public void InitiateDiscovery_ByLocalNetwork_AddressProviderIsCalled()
        {
            var sentDetails = new DiscoveryDetails
            {
                ByLocalNetwork = new ByLocalNetwork { UseIPv4 = true, UseIPv6 = true },
                DeviceConnectionParams = new DeviceConnectionParams()
            };

            // Filled by the provider callback below; it stays null if the provider is never
            // called, which would make the AreSame check fail.
            DiscoveryDetails discoveryDetails = null; 
            
            // It.IsNotNull means a call with null details would not match this setup, so the
            // callback would not run.
            _localNetworkAddressesProvider
                .Setup(ap => ap.GetLocalNetworkTargetsForDiscovering(It.IsNotNull<DiscoveryDetails>()))
                .Callback<DiscoveryDetails>(dd => discoveryDetails = dd)
                .ReturnsAsync(new List<OperationTarget>())
                ;

            _taskScheduler
                .Setup(s => s.ScheduleImmediateDiscoveryTask(It.IsAny<DiscoveryDetails>(), It.IsAny<List<OperationTarget>>(), It.IsAny<string>()))
                .ReturnsAsync(24); //returned exemplar value

            // .Result blocks until the task completes, and any exception from the manager surfaces
            // wrapped in an AggregateException; the returned id is not asserted.
            var actualId = _discoveryManager.InitiateDiscovery(sentDetails, "admin").Result;

            _localNetworkAddressesProvider.Verify(ap => ap.GetLocalNetworkTargetsForDiscovering(It.IsNotNull<DiscoveryDetails>()), Times.Once);
            // AreSame compares references, so this passes only if the manager forwards the
            // caller's own DiscoveryDetails instance rather than a copy.
            ClassicAssert.AreSame(sentDetails, discoveryDetails);
        }

        [Test]
        public void InitiateDiscovery_ByLocalNetworkNotSpecified_AddressProviderIsNotCalled()
        {
            // ByLocalNetwork is left null here, while the other sources are present with empty
            // lists.
            var sentDetails = new DiscoveryDetails
            {
                ByAddresses = new ByAddresses() { Addresses = new List<string>() },
                ByRangesAddresses = new ByRangesAddresses() { RangesAddresses = new List<DiscoveryRange>() },
                ByImportingAddresses = new ByImportingAddresses() { Addresses = new List<string>() },
                DeviceConnectionParams = new DeviceConnectionParams()
            };

            DiscoveryDetails discoveryDetails = null;

            _localNetworkAddressesProvider
                .Setup(ap => ap.GetLocalNetworkTargetsForDiscovering(It.IsNotNull<DiscoveryDetails>()))
                .ReturnsAsync(new List<OperationTarget>());

            _taskScheduler
                .Setup(s => s.ScheduleImmediateDiscoveryTask(It.IsAny<DiscoveryDetails>(), It.IsAny<List<OperationTarget>>(), It.IsAny<string>()))
                .Callback<DiscoveryDetails, List<OperationTarget>, string>((dd, targets, initiator) => discoveryDetails = dd)
                .ReturnsAsync(24); //returned exemplar value

            var actualId = _discoveryManager.InitiateDiscovery(sentDetails, "admin").Result;

            _localNetworkAddressesProvider.Verify(ap => ap.GetLocalNetworkTargetsForDiscovering(It.IsNotNull<DiscoveryDetails>()), Times.Never);
            // The same instance must still reach the scheduler even though the local network step
            // is skipped.
            ClassicAssert.AreSame(sentDetails, discoveryDetails);
        }

        [Test]
        public void InitiateDiscovery_ValidDiscoveryDetails_SchedulerIsCalled()
        {
            // Every source is present but yields nothing, so the manager must still schedule a
            // task with an empty target list.
            var discoveryDetails = new DiscoveryDetails
            {
                ByLocalNetwork = new ByLocalNetwork { UseIPv4 = true, UseIPv6 = true },
                ByAddresses = new ByAddresses { Addresses = new List<string>() },
                ByRangesAddresses = new ByRangesAddresses { RangesAddresses = new List<DiscoveryRange>() },
                ByImportingAddresses = new ByImportingAddresses { Addresses = new List<string>() },
                DeviceConnectionParams = new DeviceConnectionParams()
            };

            _localNetworkAddressesProvider
                .Setup(ap => ap.GetLocalNetworkTargetsForDiscovering(It.IsNotNull<DiscoveryDetails>()))
                .ReturnsAsync(new List<OperationTarget>());

            _taskScheduler
                .Setup(s => s.ScheduleImmediateDiscoveryTask(It.IsAny<DiscoveryDetails>(), It.IsAny<List<OperationTarget>>(), It.IsAny<string>()))
                .ReturnsAsync(24); //returned exemplar value

            var actualId = _discoveryManager.InitiateDiscovery(discoveryDetails, "admin").Result;

            // Times.Once also fails if the manager schedules one task per source.
            _taskScheduler.Verify(s => s.ScheduleImmediateDiscoveryTask(It.IsAny<DiscoveryDetails>(), It.IsAny<List<OperationTarget>>(), It.IsAny<string>()), Times.Once);
        }

        /// <summary>
        /// Ten consecutive addresses, indices 0 to 9; each test assigns index slices to the
        /// different sources.
        /// </summary>
        List<string> sampleAddresses = new List<string>
        {
            "192.168.50.3",
            "192.168.50.4",
            "192.168.50.5",
            "192.168.50.6",
            "192.168.50.7",
            "192.168.50.8",
            "192.168.50.9",
            "192.168.50.10",
            "192.168.50.11",
            "192.168.50.12"
        };

        [Test]
        public void InitiateDiscovery_DiscoveryDetailsWithAddresses_AllAddressesInTargets()
        {
            // Provider covers indices 0-2, ByAddresses 3-4, the range 5-7 (.50.8 to .50.10) and
            // the import 8-9. Index 6 (.50.9) appears only inside the range, so the test passes
            // only if the range is expanded with both ends included.
            var discoveryDetails = new DiscoveryDetails
            {
                ByLocalNetwork = new ByLocalNetwork { UseIPv4 = true, UseIPv6 = true },
                ByAddresses = new ByAddresses { Addresses = new List<string>() { sampleAddresses[3], sampleAddresses[4]} },
                ByRangesAddresses = new ByRangesAddresses {
                    RangesAddresses = new List<DiscoveryRange> {
                        new DiscoveryRange() { StartIp = sampleAddresses[5], EndIp = sampleAddresses[7]}
                        }
                },
                ByImportingAddresses = new ByImportingAddresses { Addresses = new List<string>() { sampleAddresses[8], sampleAddresses[9]} },
                DeviceConnectionParams = new DeviceConnectionParams()
            };

            _localNetworkAddressesProvider
                .Setup(ap => ap.GetLocalNetworkTargetsForDiscovering(It.IsNotNull<DiscoveryDetails>()))
                .ReturnsAsync(new List<OperationTarget>() { this.CreateTarget(sampleAddresses[0]), this.CreateTarget(sampleAddresses[1]), this.CreateTarget(sampleAddresses[2]) });

            List<OperationTarget> resultTargets = null;
            // If null targets were passed, the setup would not match, resultTargets would stay
            // null and the loop below would throw.
            _taskScheduler
                .Setup(s => s.ScheduleImmediateDiscoveryTask(It.IsNotNull<DiscoveryDetails>(), It.IsNotNull<List<OperationTarget>>(), It.IsAny<string>()))
                .Callback<DiscoveryDetails, List<OperationTarget>, string>((dd, targets, initiator) => resultTargets = targets)
                .ReturnsAsync(24); //returned exemplar value

            var actualId = _discoveryManager.InitiateDiscovery(discoveryDetails, "admin").Result;
            
            foreach (var address in sampleAddresses)
            {
                // Any only checks presence; extra targets beyond the ten sample addresses would
                // not fail this test.
                ClassicAssert.IsTrue(resultTargets.Any(t => t.Target == address));
            }
        }

        [Test]
        public void InitiateDiscovery_DiscoveryDetailsWithDuplicatedAddresses_TargetsNotDuplicated()
        {
            // Overlaps: index 3 comes from the provider and ByAddresses, index 4 from the
            // provider, ByAddresses and the range start, index 5 from ByAddresses and the range,
            // index 8 from the range end and twice from the import.
            var discoveryDetails = new DiscoveryDetails
            {
                ByLocalNetwork = new ByLocalNetwork { UseIPv4 = true, UseIPv6 = true },
                ByAddresses = new ByAddresses { Addresses = new List<string>() { sampleAddresses[3], sampleAddresses[4] , sampleAddresses[5]} },
                ByRangesAddresses = new ByRangesAddresses {
                    RangesAddresses = new List<DiscoveryRange> {
                        new DiscoveryRange() { StartIp = sampleAddresses[4], EndIp = sampleAddresses[8]}
                    }
                },
                ByImportingAddresses = new ByImportingAddresses { Addresses = new List<string>() { sampleAddresses[8], sampleAddresses[8], sampleAddresses[9] } },
                DeviceConnectionParams = new DeviceConnectionParams()
            };

            _localNetworkAddressesProvider
                .Setup(ap => ap.GetLocalNetworkTargetsForDiscovering(It.IsNotNull<DiscoveryDetails>()))
                .ReturnsAsync(new List<OperationTarget>() { this.CreateTarget(sampleAddresses[0]), this.CreateTarget(sampleAddresses[1]), this.CreateTarget(sampleAddresses[2]), this.CreateTarget(sampleAddresses[3]), this.CreateTarget(sampleAddresses[4])});

            List<OperationTarget> resultTargets = null;
            _taskScheduler
                .Setup(s => s.ScheduleImmediateDiscoveryTask(It.IsNotNull<DiscoveryDetails>(), It.IsNotNull<List<OperationTarget>>(), It.IsAny<string>()))
                .Callback<DiscoveryDetails, List<OperationTarget>, string>((dd, targets, initiator) => resultTargets = targets)
                .ReturnsAsync(24); //returned exemplar value

            var actualId = _discoveryManager.InitiateDiscovery(discoveryDetails, "admin").Result;

            foreach (var address in sampleAddresses)
            {
                // Each sample address must appear exactly once, compared by its Target string;
                // targets outside the sample list are not counted.
                ClassicAssert.AreEqual(1, resultTargets.Count(t => t.Target == address));
            }
        }

        /// <summary>
        /// Builds an IP-typed target so the provider stubs return the same shape that the other
        /// sources are expected to produce.
        /// </summary>
        private OperationTarget CreateTarget(string addressValue)
        {
            return new OperationTarget()
            {
                Target = addressValue,
                TargetType = TargetType.Ip
            };
        }
    }
}
