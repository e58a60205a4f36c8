/*
 * Tests the device properties service, which reads and writes its URL through
 * ISystemConfigurationDataAccess. SetUp also registers a mocked dependency container with
 * IoC.CreateIoC. That container hands out the same data access mock lazily, along with default
 * AppSettings options, so code resolving these through the container sees the objects the test
 * configures.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.SystemConfiguration.Services;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Moq;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;

namespace VELRITIX.UnitTests.SystemConfiguration.Service
{
	/// <summary>
	/// Tests for DORDALIXDevicePropertiesService against a mocked configuration store; a fresh mock and
	/// service are built before every test.
	/// </summary>
	public class DORDALIXDevicePropertiesServiceTests
	{
		private Mock<ISystemConfigurationDataAccess> _systemConfigurationDataAccess;
		private DORDALIXDevicePropertiesService _dordalixDevicePropertiesService;

		[SetUp]
		public void SetUp()
		{
            var log = new Mock<ILogger<DORDALIXDevicePropertiesService>>();
            _systemConfigurationDataAccess = new Mock<ISystemConfigurationDataAccess>();
            _dordalixDevicePropertiesService = new DORDALIXDevicePropertiesService(_systemConfigurationDataAccess.Object, log.Object);

            // The container is registered before its setups are added; Moq applies setups when the
            // mock is called, so the order still works.
            var ioc = new Mock<IDependencyInjection>();
            IoC.CreateIoC(ioc.Object);
            // The lambda reads the field only when the Lazy is evaluated, so it returns whichever
            // mock the current SetUp created.
            ioc.Setup(o => o.GetLazy<ISystemConfigurationDataAccess>()).Returns(
                new Lazy<ISystemConfigurationDataAccess>(() => _systemConfigurationDataAccess.Object));
            ioc.Setup(o => o.Get<IOptions<OBROVIK.Utility.DomainModel.Application.AppSettings>>()).Returns(Options.Create(new OBROVIK.Utility.DomainModel.Application.AppSettings()));
        }


        /// <summary>
        /// This test has no setup and no assertion, so it passes as long as the call does not throw
        /// while the mock returns default results.
        /// </summary>
        [Test]
        public void SetOrUpdateDevicePropertiesUrl()
        {
            //arrange
            var url = "https://portal.example";

            //act
            _dordalixDevicePropertiesService.SetOrUpdateDevicePropertiesUrl(url);
        }

        [Test]
        public void GetDevicePropertiesUrlTemplate()
        {
            // This is the key the service is expected to look up. Any other key leaves GetValue
            // unmatched, and the loose mock then returns null.
            var responseMessage = "DORDALIXDevicePropURL";
            var dordalixWebUrl = "https://portal.example";

            var url = dordalixWebUrl + "/Device/Detail/{deviceId}";

            //act
            _systemConfigurationDataAccess.Setup(s => s.GetValue(responseMessage)).Returns(dordalixWebUrl);

            ClassicAssert.AreEqual(_dordalixDevicePropertiesService.GetDevicePropertiesUrlTemplate(), url);
        }
    }
}
