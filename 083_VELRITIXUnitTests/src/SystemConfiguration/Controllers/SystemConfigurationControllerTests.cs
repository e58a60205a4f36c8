/*
 * Tests the controller action that builds a device properties URL. The controller is built with
 * mocked dependencies, and only the device properties service is configured, so that it returns a
 * template ending in {deviceId}. The test requires an OkObjectResult whose value is that template
 * with the placeholder replaced by the given model name.
 */
using VELRITIX.Service.SystemConfiguration.Controllers;
using VELRITIX.Service.SystemConfiguration.Services.Abstract;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Mvc;
using Moq;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.SystemConfiguration.Controllers
{
	public class SystemConfigurationControllerTests
	{
		/// <summary>
		/// This mock is kept as a field so a test can set up GetDevicePropertiesUrlTemplate after
		/// SetUp. The other mocks stay local and keep Moq's default behaviour.
		/// </summary>
		private Mock<IKFSDevicePropertiesService> _dordalixDevicePropertiesService;		
		private SystemConfigurationServiceController _systemConfigurationServiceController;

		[SetUp]
		public void SetUp()
		{
			var log = new Mock<ILogger<SystemConfigurationServiceController>>();
            var systemSecurityService = new Mock<ISystemSecurityService>();
            var systemConfigurationService = new Mock <ISystemConfigurationService>();
            var auditLogManager = new Mock<IAuditLogManager>();
            var pageProperties = new Mock<IPagePropertiesService>();

            _dordalixDevicePropertiesService = new Mock<IKFSDevicePropertiesService>();

            // The arguments follow the constructor's parameter order, not the order the mocks were
            // created in.
            _systemConfigurationServiceController = new SystemConfigurationServiceController(
                log.Object, systemSecurityService.Object, auditLogManager.Object, _dordalixDevicePropertiesService.Object, pageProperties.Object, systemConfigurationService.Object);
        }

        [Test]
        public void GetDORDALIXDevicePropertiesUrl_OkRequestResult()
        {
            string modelName = "PD_KYPus1110";
            string urlTemplate = "portal.example/Device/Detail/";

            _dordalixDevicePropertiesService.Setup(service => service.GetDevicePropertiesUrlTemplate()).Returns(urlTemplate + "{deviceId}");

            // With the template portal.example/Device/Detail/{deviceId}, the expected value is
            // portal.example/Device/Detail/PD_KYPus1110.
            var url = _systemConfigurationServiceController.GetDORDALIXDevicePropertiesUrl(modelName);
            ClassicAssert.NotNull(url);
            ClassicAssert.IsTrue(url is OkObjectResult);
            ClassicAssert.AreEqual(urlTemplate + modelName, (url as OkObjectResult).Value);
        }
    }
}
