/*
 * Checks the device controller's answers for base information and general information. SetUp
 * rebuilds a Moq mock of IDeviceDataAccess, a service provider holding it, and the controller
 * before every test, so no setup carries over from one test to the next. Each test programs the
 * mock, calls an action, blocks on its task and inspects the IActionResult. The provider is
 * installed through the static IoC.CreateIoC, which is shared state, so the fixture is
 * NonParallelizable.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using NUnit.Framework;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Controllers;
using VELRITIX.Service.Device.Services;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Worker.Device.Services;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The device controller's base information of devices (POST devices/baseinfo), through the
    /// program's DeviceController and DeviceService; only the device data access (the database) is
    /// a stand-in.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DeviceBaseInfoTest
    {
        /// <summary>
        /// Created fresh in SetUp; each test adds only the setups its own action needs.
        /// </summary>
        private Mock<IDeviceDataAccess> _deviceData;
        private DeviceController _controller;

        [SetUp]
        public void SetUp()
        {
            // A new mock per test, so setups from an earlier test can never answer a later call.
            _deviceData = new Mock<IDeviceDataAccess>();
            // The open generic registration lets any ILogger<T> resolve to a NullLogger<T>. The
            // FeatureManager is built with an empty capability sequence.
            var services = new ServiceCollection()
                .AddSingleton(_deviceData.Object)
                .AddSingleton<IFeatureStateProvider>(new FeatureManager("OBROVIK", FeatureSet.Standard, Brand.KYO, Enumerable.Empty<SysCapability>()))
                .AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            // Runs before the controller and its DeviceService are constructed in the next
            // statement.
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));

            // The controller's other collaborators are empty Moq objects. The MemoryCache is new
            // for each test, so every test starts with an empty cache.
            _controller = new DeviceController(new VELRITIX.Service.Device.Services.DeviceService(), Mock.Of<IDeviceWorkerService>(), Mock.Of<IRequestContainer>(),
                NullLogger<DeviceController>.Instance, Mock.Of<IAuditLogManager>(), new MemoryCache(new MemoryCacheOptions()));
        }

        [Test]
        public void BaseInfoOfTheRequestedDevices()
        {
            var rows = new List<DeviceBaseInfoLight>
            {
                new DeviceBaseInfoLight { DeviceId = "d1", ModelName = "Stand-in Printer 4000", SerialNumber = "SN0000TEST01", IpAddress = "127.0.0.1" }
            };
            // Moq compares array arguments element by element, so the controller's own array
            // holding "d1" still matches this setup.
            _deviceData.Setup(data => data.GetDeviceBaseInfoLight(new[] { "d1" })).Returns(rows);

            // Result blocks until the async action completes.
            var result = _controller.GetDeviceBaseInfo(new[] { "d1" }).Result;

            // A found device is answered through an ObjectResult.
            Assert.That(result, Is.InstanceOf<ObjectResult>());
            // Expects the rows to come back exactly as the data access returned them.
            Assert.That(((ObjectResult)result).Value, Is.EqualTo(rows));
        }

        [Test]
        public void GeneralInfoOfADeviceThatDoesNotAnswerIsTheStoredOne()
        {
            // Nothing answers on 127.0.0.1 (SNMP 161, SOAP 9090): the controller is chosen by the
            // stored brand, as the device gives none.
            var stored = new DeviceProperties { BaseInfo = new DeviceBaseInfo { BaseModelName = "Stand-in Printer 4000", BrandName = "Jalrovik" },
                ConnectionParams = new DeviceConnectionParams(), Capability = new DeviceCapability() };
            // The properties the controller falls back to when the device gives no answer.
            _deviceData.Setup(data => data.GetDeviceProperties("d1")).Returns(stored);
            // SnmpRetries 0 limits the unanswered SNMP poll to a single attempt.
            _deviceData.Setup(data => data.GetDeviceAdaptorParams("d1")).Returns(new DeviceAdaptorParams { IpAddress = "127.0.0.1", BaseModelName = "Stand-in Printer 4000",
                BrandName = "Jalrovik", IsUseSnmpv1v2 = true, ReadCommunity = "public", SnmpTimeout = 1, SnmpRetries = 0 });

            var result = _controller.GetGeneralInfo("d1").Result;

            // Is.SameAs requires the very instance from GetDeviceProperties, not an equal copy.
            Assert.That(((ObjectResult)result).Value, Is.SameAs(stored));
        }

        [Test]
        public void NoContentWhenNoDeviceIsFound()
        {
            // It.IsAny matches any id array, so the lookup always yields an empty list.
            _deviceData.Setup(data => data.GetDeviceBaseInfoLight(It.IsAny<string[]>())).Returns(new List<DeviceBaseInfoLight>());

            var result = _controller.GetDeviceBaseInfo(new[] { "unknown" }).Result;

            // An empty list is answered with 204 No Content rather than an empty body.
            Assert.That(result, Is.InstanceOf<NoContentResult>());
        }
    }
}
