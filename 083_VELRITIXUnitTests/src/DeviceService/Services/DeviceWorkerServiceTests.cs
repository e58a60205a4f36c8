/*
 * Unit tests for DeviceWorkerService that check its update methods hand their arguments to a
 * mocked data-access layer and return what that layer returns, plus a status update and a waste
 * toner lookup checked through call verification. SetUp builds fresh Moq mocks, registers a mocked
 * dependency container with IoC.CreateIoC whose Get and GetLazy calls hand back those mocks, then
 * creates the service with no arguments. Each test sets up a mock call keyed by exact argument
 * values, calls the service once, then compares the result or verifies the call. SetUp runs before
 * each test and test case, so no mock state or recorded call carries over between them.
 */
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using Moq;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using OBROVIK.Worker.Base.Models;
using VELRITIX.Worker.Device.Services;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.UnitTests.DeviceService.Services
{
    [TestFixture]
    public class DeviceWorkerServiceTests
    {
        private IDeviceWorkerService          _deviceWorkerService;
        /// <summary>
        /// These mocks are replaced on each SetUp run, so setups and recorded invocations from one
        /// test cannot reach another.
        /// </summary>
        private Mock<IDeviceWorkerDataAccess> _deviceWorkerDataAccessMock;
        private Mock<IDeviceAlertDataAccess>  _deviceAlertDataAccessMock;
        private Mock<IDeviceDataAccess>       _deviceDataAccessMock;
        private Mock<ILogger<DeviceWorkerService>> _loggerMock;
        /// <summary>
        /// Shared argument values: setups and service calls pass these same fields, so Moq's value
        /// comparison on the strings matches.
        /// </summary>
        private readonly string _deviceId = "device_id";
        private readonly string _deviceIp = "192.168.50.19";
        private readonly string _sysLocation = "location";

        [SetUp]
        public void SetUp()
        {
            _deviceWorkerDataAccessMock = new Mock<IDeviceWorkerDataAccess>();
            _deviceAlertDataAccessMock = new Mock<IDeviceAlertDataAccess>();
            _deviceDataAccessMock = new Mock<IDeviceDataAccess>();
            _loggerMock = new Mock<ILogger<DeviceWorkerService>>();

            //Container registartion for dependencies
            var container = new Mock<IDependencyInjection>();
            // The container mock is registered before its Get and GetLazy setups are added. Moq
            // reads setups at call time, so this order only matters relative to building the
            // service below.
            IoC.CreateIoC(container.Object);
            container.Setup(o => o.Get<IDeviceWorkerDataAccess>()).Returns(_deviceWorkerDataAccessMock.Object);
            container.Setup(o => o.Get<IDeviceAlertDataAccess>()).Returns(_deviceAlertDataAccessMock.Object);
            container.Setup(o => o.Get<IDeviceDataAccess>()).Returns(_deviceDataAccessMock.Object);
            // GetLazy returns a Lazy built from the helper methods, so lazy and direct lookups of
            // IDeviceDataAccess resolve to the same mock instance. A new Lazy is made on each
            // SetUp run.
            container.Setup(o => o.GetLazy<IDeviceDataAccess>()).Returns(new Lazy<IDeviceDataAccess>(this.GetDeviceManagerDataAccess));
            container.Setup(o => o.GetLazy<ILogger<DeviceWorkerService>>()).Returns(new Lazy<ILogger<DeviceWorkerService>>(GetLogger));

            // Created last so that any dependency lookup it makes already sees the setups above.
            _deviceWorkerService = new DeviceWorkerService();
        }

        [Test]
        public void UpdateDeviceLocationSuccessfulResult()
        {
            // Assign
            var expectedResult = true;
            // A loose Moq mock returns false for a call that matches no setup, so getting true
            // back shows the service forwarded exactly these three values.
            _deviceWorkerDataAccessMock.Setup(o => o.UpdateDeviceLocation(_deviceId, _deviceIp, _sysLocation)).Returns(expectedResult);

            // Act
            var actualResult = _deviceWorkerService.UpdateDeviceLocation(_deviceId, _deviceIp, _sysLocation);

            //Assert
            ClassicAssert.AreEqual(expectedResult, actualResult);
        }

        [Test]
        public void UpdateGeneralDeviceProperties()
        {
            //Assign
            var expectedResult = true;
            // Moq matches this argument with Equals. The same instance goes to both the setup and
            // the call, so reference equality is enough for the match.
            var generalDeviceProperties = new GeneralDeviceExtractionProperties()
            {
                SysLocation = _sysLocation
            };
            _deviceWorkerDataAccessMock
                .Setup(o => o.UpdateGeneralDeviceProperties(_deviceId, _deviceIp, generalDeviceProperties))
                .Returns(expectedResult);

            // Act
            var actualResult = _deviceWorkerService.UpdateGeneralDeviceProperties(_deviceId, _deviceIp, generalDeviceProperties);

            //Assert
            ClassicAssert.AreEqual(expectedResult, actualResult);
        }

        [Test]
        public void UpdateHyPAS_SuccessfulResult()
        {
            //Assign
            var expectedResult = true;
            // The same list instance is passed to the setup and to the service. A second list with
            // equal contents would not match, because List equality is by reference.
            var hypasApp = new List<HyPASApplication>()
            {
                new HyPASApplication { Name = "Browser" }
            };
            _deviceWorkerDataAccessMock.Setup(o => o.UpdateHyPASApplications(_deviceId, hypasApp)).Returns(expectedResult);

            // Act
            var actualResult = _deviceWorkerService.UpdateHyPASApplications(_deviceId, hypasApp);

            //Assert
            ClassicAssert.AreEqual(expectedResult, actualResult);
        }

        [Test]
        public void UpdateCertificates_SuccessfulResult()
        {
            //Assign
            var expectedResult = true;
            var deviceCertificate = new List<DeviceCertificate>
            {
                new DeviceCertificate()
                {
                    // These values only fill the object. The match depends on passing this same
                    // list instance, not on its contents.
                    CertificateNumber = "Device Certificate 1",
                    Status = CertificateStatusType.Assigned,
                    Subject = "CN=KM26EDF7, C=GB",
                    AssignedProtocols = new List<AssignmentProtocolType>()
                    {
                        AssignmentProtocolType.TLS_KeyManagercsrConsole,
                        AssignmentProtocolType.IPSec
                    },
                    Expiration = DateTime.Now
                }
            };
            _deviceWorkerDataAccessMock.Setup(o => o.UpdateDeviceCertificates(_deviceId, deviceCertificate)).Returns(expectedResult);

            // Act
            var actualResult = _deviceWorkerService.UpdateDeviceCertificates(_deviceId, deviceCertificate);

            //Assert
            ClassicAssert.AreEqual(expectedResult, actualResult);
        }

        [Test]
        public void UpdateOptionalFunctions_SuccessfulResult()
        {
            //Assign
            var expectedResult = true;
            var optionalsFunctions = new List<OptionalFunction>()
            {
                new OptionalFunction
                {
                    // DateTime.Now is read once when the object is built, so the setup and the
                    // call share one value.
                    Type = OptionalFunctionType.HyPAS,
                    Status = StatusType.Registered,
                    LicenseType = LicenseType.Limited,
                    RemainingCounts = 1,
                    ExpirationDate = DateTime.Now
                }
            };
            _deviceWorkerDataAccessMock.Setup(o => o.UpdateOptionalFunctions(_deviceId, optionalsFunctions)).Returns(expectedResult);

            // Act
            var actualResult = _deviceWorkerService.UpdateOptionalFunctions(_deviceId, optionalsFunctions);

            //Assert
            ClassicAssert.AreEqual(expectedResult, actualResult);
        }

        [Ignore("DeviceUpdateAdditionalParams (086) is a class without value equality, so the fresh instance in the setup never equals the service's own and the setup does not match")]
        [Test]
        public void UpdateDeviceCountersSuccessfulResult()
        {
            //Assign
            var expectedResult = true;
            // The counter values are arbitrary and only fill the object passed to the service.
            var deviceCounters = new DeviceCounters()
            {
                LedgerBlackAndWhite = 10,
                Other1BlackAndWhite = 10
            };

            _deviceWorkerDataAccessMock.Setup(o => o.InsertOrUpdateAddedTimeDeviceCounters(_deviceId, deviceCounters, new DeviceUpdateAdditionalParams())).Returns(expectedResult);

            // Act
            var actualResult = _deviceWorkerService.UpdateDeviceCounters(_deviceId, deviceCounters);

            //Assert
            ClassicAssert.AreEqual(expectedResult, actualResult);
        }

        /// <summary>
        /// Each TestCase runs as a separate test with a fresh SetUp. No return value is set up
        /// because only the forwarded call is checked, and Verify without a Times argument passes
        /// if it happened at least once.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1835_23")]
        [OBROVIKTestCaseId("OBROVIK-1835_25")]
        [TestCase(DeviceStatus.ERROR)]
        [TestCase(DeviceStatus.STOPPED)]
        [TestCase(DeviceStatus.WARNING_NOT_READY)]
        [TestCase(DeviceStatus.UNKNOWN)]
        public void UpdateDeviceStatus(DeviceStatus deviceStatus)
        {
            //Act
            _deviceWorkerService.UpdateDeviceStatus(_deviceId, deviceStatus);

            //Assert
            _deviceDataAccessMock.Verify(o => o.UpdateDeviceStatus(_deviceId, deviceStatus));
        }

        [Ignore("DeviceWorkerService.UpdateDeviceProperties (091) reports Failure when connection params are given for a local device agent and when the tag update is not confirmed; the test expects Success for both")]
        [OBROVIKTestCaseId("OBROVIK-1835_38")]
        [TestCase(true, OperationExecutionStatus.Success)]
        public void UpdateDeviceProperties_CorrectBehaviour(bool isLocalDeviceAgent, OperationExecutionStatus expectedResult)
        {
            // The request carries empty tags and empty connection parameters, with
            // isLocalDeviceAgent taken from the test case. Only the Status of the returned result
            // is compared.
            var request = new SetDevicePropertiesRequest()
            {
                Tags             = new DeviceTags(),
                ConnectionParams = new UpdateDeviceConnectionParams()
            };

            var result = _deviceWorkerService.UpdateDeviceProperties(_deviceId, request, isLocalDeviceAgent);

            ClassicAssert.AreEqual(expectedResult, result.Status);
        }

        [Test]
        public void GetWasteTonerStatus()
        {
            // The setup returns true for a Full update. The Times.Once check below fails if the
            // service stores the status zero times or more than once.
            _deviceWorkerDataAccessMock.Setup(o => o.UpdateDeviceWasteTonerStatus(_deviceId, WasteTonerStatus.Full)).Returns(true);
            // The input is one alert whose DecodedCode is WasteTonerFull, together with device
            // status WARNING, and the expected result is WasteTonerStatus.Full.
            var deviceAlerts = new DeviceAlertsInfo();
            var deviceAlert = new DeviceAlert();
            deviceAlert.DecodedCode = DecodedAlert.WasteTonerFull;
            deviceAlerts.Alerts.Add(deviceAlert);

            //Assert
            var actualResult = WasteTonerStatus.Full;
            var expectedResult = _deviceWorkerService.GetWasteTonerStatus(_deviceId, deviceAlerts, DeviceStatus.WARNING);
            ClassicAssert.AreEqual(actualResult, expectedResult);
            _deviceWorkerDataAccessMock.Verify(o => o.UpdateDeviceWasteTonerStatus(_deviceId, WasteTonerStatus.Full), Times.Once);
        }

        /// <summary>
        /// Factory for the Lazy registered in SetUp. It reads the field when Value is first used,
        /// so it returns the mock created by the current SetUp run.
        /// </summary>
        private IDeviceDataAccess GetDeviceManagerDataAccess()
        {
            return _deviceDataAccessMock.Object;
        }

        /// <summary>
        /// Same role as the factory above, for the logger mock used by the ILogger Lazy.
        /// </summary>
        private ILogger<DeviceWorkerService> GetLogger()
        {
            return _loggerMock.Object;
        }
    }
}
