/*
 * NUnit fixture for the generic DeviceWorkerController<DeviceController>. A nested subclass
 * exposes the protected ExecuteRequestedOperation, so tests can run an operation directly with a
 * callback that does nothing. SetUp shares one real RequestContainer, with a
 * RequestPrioritySelector, between a plain controller and the subclass. It installs a container
 * that supplies a lazily created polling data access mock and a FeatureManager. Helper methods
 * register logger mocks with that container. They also make the multi-set stateful device
 * controller mock return canned results for two property ids.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Controllers;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Worker.Device.Controllers;
using VELRITIX.Worker.Device.Services;
using DeviceController = VELRITIX.Service.Device.Controllers.DeviceController;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using NUnit.Framework;
using System;
using System.Collections;
using System.Linq;
using Brand = OBROVIK.Utility.DomainModel.FeatureSupport.Brand;
using FeatureSet = OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet;

namespace VELRITIX.UnitTests.DeviceService.Controllers
{
    [TestFixture]
    public class DeviceWorkerControllerTests
    {
        #region TestDeviceWorkerController Definition

        /// <summary>
        /// Exists only to reach the protected ExecuteRequestedOperation from tests.
        /// </summary>
        public class TestDeviceWorkerController : DeviceWorkerController<DeviceController>
        {
            public TestDeviceWorkerController(IRequestContainer requestContainer,
                IDeviceWorkerService service,
                ILogger<DeviceController> logger,
                IAuditLogManager auditLogManager) : base(requestContainer, service,
                logger, auditLogManager) { }

            public OperationExecutionResult TestExecuteRequestedOperation(OperationDetails operationDetails)
            {
                // The empty lambda ignores its argument, so the operation runs without any extra
                // handling of d.
                return ExecuteRequestedOperation(operationDetails, (d) => {});
            }
        }

        #endregion
        #region Fields

        private DeviceWorkerController<DeviceController> _controller;
        private TestDeviceWorkerController _testController;
        private Mock<IDeviceWorkerService> _serviceMock;
        private Mock<ILogger<DeviceController>> _loggerMock;
        private Mock<IAuditLogManager> _auditLogManagerMock;
        private Mock<IMultiSetStatefulDeviceController> _multiSetStatefulDeviceController;

        private Mock<IDependencyInjection> _ioCMock;
        private Mock<IPollingDataAccess> _pollingDataAccess;
        #endregion
        #region Constants

        private const string DeviceId = "deviceId";
        private const string MyIp = "127.0.0.1";

        #endregion
        #region SetUp and TearDown

        [SetUp]
        public void SetUp()
        {
            _serviceMock = new Mock<IDeviceWorkerService>();
            _loggerMock = new Mock<ILogger<DeviceController>>();
            _auditLogManagerMock = new Mock<IAuditLogManager>();
            _multiSetStatefulDeviceController = new Mock<IMultiSetStatefulDeviceController>();
            _pollingDataAccess = new Mock<IPollingDataAccess>();
            // A real container rather than a mock, so both controllers queue requests through the
            // same priority selector.
            var requestContainer= new RequestContainer(new RequestPrioritySelector());
            _ioCMock = new Mock<IDependencyInjection>();
            // The factory reads the _pollingDataAccess field when Value is first used, so it
            // returns the mock held at that moment.
            _ioCMock.Setup(o => o.GetLazy<IPollingDataAccess>()).Returns(new Lazy<IPollingDataAccess>(() => _pollingDataAccess.Object));
            // The feature state provider is a real FeatureManager with a fixed feature set, a
            // fixed brand and no capabilities.
            _ioCMock.Setup(o => o.Get<IFeatureStateProvider>()).Returns(new FeatureManager("OBROVIK", FeatureSet.KonicaMono,Brand.produo, Enumerable.Empty<SysCapability>()));
            
            IoC.CreateIoC(_ioCMock.Object);


            _controller = new DeviceWorkerController<DeviceController>(
				requestContainer,
                _serviceMock.Object, _loggerMock.Object,
                _auditLogManagerMock.Object);
            _testController = new TestDeviceWorkerController(requestContainer, _serviceMock.Object, _loggerMock.Object,
                _auditLogManagerMock.Object);
        }

        [TearDown]
        public void TearDown()
        {
            _serviceMock = null;
            _controller = null;
            _loggerMock = null;
            _multiSetStatefulDeviceController = null;
            _ioCMock = null;
        }

        #endregion

        /// <summary>
        /// Makes a fresh logger mock and registers it with the container for both lazy and direct
        /// lookup of ILogger&lt;T&gt;; the argument passed in is overwritten.
        /// </summary>
        private void MockupLogger<T>(Mock<ILogger<T>> logger)
        {
            logger = new Mock<ILogger<T>>();
            _ioCMock.Setup(o => o.GetLazy<ILogger<T>>()).Returns(new Lazy<ILogger<T>>(() => logger.Object));
            _ioCMock.Setup(o => o.Get<ILogger<T>>()).Returns(logger.Object);
        }

        /// <summary>
        /// Each RequestResult gets an ArrayList with one element, and that element is a two-item
        /// array. For example, the first result holds a list whose single entry is {100, 100}.
        /// </summary>
        public void MockupPropertyData()
        {
            var testWasteCollectionVoltage = new RequestResult();

            var testWasteCollectionVoltageShuttRel = new RequestResult();

            int[] wasteCollectionVoltageValues = {100,100};
            testWasteCollectionVoltage.setValue(new ArrayList(){wasteCollectionVoltageValues});

            string[] wasteCollectionVoltageShuttRelValues ={ "Black", "Waste"};
            testWasteCollectionVoltageShuttRel.setValue(new ArrayList() { wasteCollectionVoltageShuttRelValues });

            // GetProperty returns these results only for ids 5550 and 5552; other ids fall back to
            // the mock's default.
            _multiSetStatefulDeviceController.Setup(o => o.GetProperty(5550)).
                Returns(testWasteCollectionVoltage);
            _multiSetStatefulDeviceController.Setup(o => o.GetProperty(5552)).
                Returns(testWasteCollectionVoltageShuttRel);
        }
    }
}
