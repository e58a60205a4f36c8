/*
 * Unit tests for HyPASManagementWorkerService. The service is built with no arguments, so SetUp
 * registers a mocked dependency container through IoC.CreateIoC, and that container hands back the
 * shared mocks held in the fields. Each test then scripts the device controller mock or the
 * license server mock and checks the list or status that the service returns.
 */
using VELRITIX.AccessDevice.HyPASController;
using VELRITIX.AccessDevice.HyPASController.Types;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Worker.HyPASManagement.Services;
using VELRITIX.Worker.HyPASManagement.Services.Abstract;
using Microsoft.Extensions.Logging;
using Moq;
using Moq.Language.Flow;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.License.Abstract;
using VELRITIX.Utility.DomainModel.LicenseServer;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.UnitTests.HyPASManagementService.Controllers
{
    [TestFixture]
    public sealed class HyPASManagementWorkerControllerTests
    {
        #region Fields

        /// <summary>
        /// These mocks are created once, where they are declared. NUnit by default uses one fixture
        /// instance for all its tests, so a setup made in one test, such as the Throws in the
        /// activation test, stays on the same mock for later tests in the run.
        /// </summary>
        private Mock<IHyPASController> _hyPasControllerMock = new Mock<IHyPASController>();
        private Mock<ILogger<IHyPASController>> _hyPasLoggerMock = new Mock<ILogger<IHyPASController>>();
        private Mock<IDeviceDataAccess> _deviceDataAccessMock = new Mock<IDeviceDataAccess>();
        private Mock<IRemoteLicenseServer> _licenseServerMock = new Mock<IRemoteLicenseServer>();
        private Mock<ISystemDataAccess> _systemDataAccessMock = new Mock<ISystemDataAccess>();
        private Mock<IDependencyInjection> _dependencyInjection = new Mock<IDependencyInjection>();


        #endregion

        #region Properties

        private IHyPASManagementWorkerService _hyPasManagement = null;

        #endregion

        #region Methods

        #region Setup

        [SetUp]
        public void SetUp()
        {
            // It.IsAny matches any id array, including null and empty, so every lookup returns
            // this same one-device list.
            _deviceDataAccessMock.Setup(x => x.GetDeviceBaseInfoLight(It.IsAny<string[]>()))
            .Returns(new List<Utility.DomainModel.Device.DeviceBaseInfoLight>()
            {
                new Utility.DomainModel.Device.DeviceBaseInfoLight()
                {
                    DeviceId="test_device1",
                    ModelName= "TASKalfa 2201",
                    SerialNumber="SPL8912038",
                    IpAddress="192.168.50.120",
                    Description="description1"
                }
            });

            // Each Get<T> setup maps a requested type to one of the shared mocks, so a setup made
            // on a field mock in a test is seen through the container.
            _dependencyInjection.Setup(o => o.Get<IDeviceDataAccess>()).Returns(_deviceDataAccessMock.Object);
            _dependencyInjection.Setup(o => o.Get<IRemoteLicenseServer>()).Returns(_licenseServerMock.Object);
            // The Returns value is evaluated when this line runs, so each SetUp call gives the
            // container one new logger mock that has no setups.
            _dependencyInjection.Setup(o => o.Get<ILogger<HyPASManagementWorkerService>>()).Returns(new Mock<ILogger<HyPASManagementWorkerService>>().Object);
            _dependencyInjection.Setup(o => o.Get<ISystemDataAccess>()).Returns(_systemDataAccessMock.Object);
            // This repeats the IRemoteLicenseServer setup above with the same instance. Moq
            // uses the most recent setup, so the result does not change.
            _dependencyInjection.Setup(o => o.Get<IRemoteLicenseServer>()).Returns(_licenseServerMock.Object);

            // This registers the container for the whole process, so it must be called before the
            // service is constructed below.
            IoC.CreateIoC(_dependencyInjection.Object);

            this._hyPasManagement = new HyPASManagementWorkerService();
        }

        [TearDown]
        public void TearDown()
        {
        }

        #endregion

        #region GetHyPASApplicationList

        [Ignore("HyPASLicenseTypeConverter (041) maps only the eNotActivated, eTrialMode and eActivated states; the test's application state Stopped, another version's state, makes the converter throw")]
        [Test]
        public void GetHyPASList_Default_ResultSuccess()
        {
            // The list has exactly one application, so a passing run must return one item.
            ApplicationValue[] tmpHypasList = new ApplicationValue[]
            {
                new ApplicationValue()
                {
                    ApplicationID="hypasid_1",
                    ApplicationName="HyPAS test application",
                    ApplicationState=ApplicationValue.EState.Stopped,
                    ApplicationVersion="3.0.0.0"
                }
            };

            _hyPasControllerMock.Setup(x => x.GetApplications())
            .Returns(new List<ApplicationValue>(tmpHypasList));
            
            var actual = _hyPasManagement.GetHyPASList(_hyPasControllerMock.Object);
     
            // ToArray counts the returned sequence. The expected value is tmpHypasList.Length,
            // which is 1 here.
            ClassicAssert.AreEqual(actual.ToArray().Length, tmpHypasList.Length);
        }

        #endregion

        #region ActivateHyPAS

        [Test]
        public void ActivateHyPASByProductId_LicenseServerThrowsWebException_ResultFails()
        {
            // Any pair of string arguments makes IssueLicenseKey throw a WebException with default
            // values.
            _licenseServerMock.Setup(x => x.IssueLicenseKey(It.IsAny<string>(), It.IsAny<string>()))
            .Throws<System.Net.WebException>();

            var actual = _hyPasManagement.ActivateHyPAS(_hyPasControllerMock.Object, string.Empty, string.Empty, string.Empty, string.Empty, "J03N9E27T4VWCHMK", HyPASLicenseType.Perpetual);

            // When the license server throws, the call must still return a result, with Status set
            // to Failed, and must not let the exception escape.
            ClassicAssert.AreEqual(actual.Status, OperationExecutionStatus.Failed);
        }

        #endregion

        #endregion
    }
}
