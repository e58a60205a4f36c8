/*
 * Tests SystemService, which is built with no arguments and takes its data access and logger from
 * the static IoC container. SetUp registers a container mock with CreateIoC before adding its
 * GetLazy setups. Moq applies setups at call time, so this order works as long as the service is
 * constructed afterwards. The proxy test checks that settings returned by data access come back
 * through GetExternalProxySettings.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Service.Auth;
using OBROVIK.Service.Notifications;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Ioc;
using Moq;
using OBROVIK.UnitTests.Core;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Notifications;

namespace OBROVIK.UnitTests.SystemConfiguration.Service
{
    public class SystemConfigurationServiceTests
    {
        private Mock<ISystemDataAccess> systemDataAccessMock;
        private Mock<ILogger<OBROVIK.Service.SystemConfiguration.Services.SystemService>> systemServiceLoggerMock;
        private OBROVIK.Service.SystemConfiguration.Services.SystemService service;

        [SetUp]
        public void SetUp()
        {
            var systemIocMock = new Mock<IDependencyInjection>();
            IoC.CreateIoC(systemIocMock.Object);
            this.systemDataAccessMock = new Mock<ISystemDataAccess>();
            // The Lazy reads the field only when Value is first accessed, returning the
            // data-access mock created above.
            systemIocMock
                .Setup(x => x.GetLazy<ISystemDataAccess>())
                .Returns(new Lazy<ISystemDataAccess>(() => this.systemDataAccessMock.Object));

            systemServiceLoggerMock = new Mock<ILogger<OBROVIK.Service.SystemConfiguration.Services.SystemService>>();
            systemIocMock
                .Setup(x => x.GetLazy<ILogger<OBROVIK.Service.SystemConfiguration.Services.SystemService>>())
                .Returns(new Lazy<ILogger<OBROVIK.Service.SystemConfiguration.Services.SystemService>>(() => this.systemServiceLoggerMock.Object));

            // Constructed last so that both GetLazy setups are in place when the service asks the
            // container for its dependencies.
            service = new OBROVIK.Service.SystemConfiguration.Services.SystemService();
        }

        [Test]
        public void GetProxySettings_OnDefault()
        {

            var appSettings = new OBROVIK.Utility.DomainModel.SystemConfiguration.ExternalProxySettings();
            appSettings.hostname = "host";
            appSettings.username = "usr";
            appSettings.password = "pw";
            appSettings.port = 123;

            systemDataAccessMock.Setup(x => x.GetProxySettings()).Returns(appSettings);
            // Without an overridden Equals this is reference equality, so the service must hand
            // back the very instance the mock returned.
            ClassicAssert.IsTrue(service.GetExternalProxySettings().Equals(appSettings));
        }



        public void SetProxySettings_OnDefault()
        {

        }
    }
}
