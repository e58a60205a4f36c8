/*
 * Checks that the device filter service gives back a non-empty result when data access reports one
 * device with an IncorrectCertificate status that is connected through a local device agent. SetUp
 * registers a mocked dependency-injection container with IoC.CreateIoC, has its GetLazy calls
 * return the test's logger and data-access mocks, and then builds the service without arguments.
 * TearDown clears the fields so each test starts from new mocks.
 */
using System;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System.Collections.Generic;

namespace VELRITIX.UnitTests.DeviceFilters
{
    [TestFixture]
    public class DeviceFiltersServiceTests
    {
        private IDeviceFilterService _service;
        private Mock<ILogger<DeviceFilterService>> _loggerMock;
        private Mock<IDeviceDataAccess> _deviceDataAccessMock;
        private const string TestDeviceId = "deviceId";

        [SetUp]
        public void SetUp()
        {
            _loggerMock = new Mock<ILogger<DeviceFilterService>>();
            _deviceDataAccessMock = new Mock<IDeviceDataAccess>();

            var ioc = new Mock<IDependencyInjection>();
            IoC.CreateIoC(ioc.Object);

            // Each lambda reads its mock field only when the Lazy is first evaluated. Setups added
            // after CreateIoC still apply because the registered object is this same mock
            // instance.
            ioc.Setup(o => o.GetLazy<ILogger<DeviceFilterService>>()).Returns(new Lazy<ILogger<DeviceFilterService>>(() => _loggerMock.Object));

            ioc.Setup(o => o.GetLazy<IDeviceDataAccess>()).Returns(new Lazy<IDeviceDataAccess>(() => _deviceDataAccessMock.Object));

            _service = new DeviceFilterService();
        }

        [TearDown]
        public void TearDown()
        {
            _deviceDataAccessMock = null;
            _loggerMock = null;
            _service = null;
        }

        [OBROVIKTestCaseId("OBROVIK-1835_41")]
        [Test]
        public void ErrorMessage_ForNotSupportedUsbDeviceOperation()
        {
            var deviceIds = new List<string> { "deviceId" };
            var devices = new List<DeviceFilterInfo> { new DeviceFilterInfo
            {
                Status = DeviceStatus.IncorrectCertificate,
                IsConnectedViaLocalDeviceAgent = true,
                DeviceId = "deviceId",
                IsDeleted = false,
                BrandName = "Jalrovik",
                ModelName = "TASKalfa 256i",
                BaseModelName = "TASKalfa 256i"
            } };
            // Moq compares a collection argument element by element, so any call with the single
            // id "deviceId" gets this one-item list. Any other argument falls back to Moq's
            // default value.
            _deviceDataAccessMock.Setup(o => o.GetDeviceFilterInfo(deviceIds)).Returns(devices);

            var result = _service.FilterDevices(deviceIds, true);

            // These assertions check only that a result exists and has entries, not what the
            // entries say.
            ClassicAssert.NotNull(result);
            ClassicAssert.IsNotEmpty(result);
        }
    }
}
