/*
 * NUnit fixture for OptionalFunctionWorkerService whose SetUp rebuilds every mock before each
 * test, so no setup or recorded call carries over between tests. It hands a mocked
 * IDependencyInjection to the static IoC container. That container serves the resource manager, a
 * lazily resolved device data access mock and a feature state provider reporting the VELRITIX
 * feature set. The service under test is built last from the license server, data access and
 * logger mocks.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.OptionalFunctionsController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Worker.OptionalFunctions;
using VELRITIX.Worker.OptionalFunctions.Service.Abstract;
using VELRITIX.Worker.OptionalFunctions.Services;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Common.License.Abstract;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using NUnit.Framework;
using System;

namespace VELRITIX.UnitTests.OptionalFunctions
{
    internal sealed class OptionalFunctionsWorkerControllerTests
    {
        IOptionalFunctionWorkerService _workerService;
        Mock<IOptionalFunctionsController> _optionalFunctionController;
        Mock<IDeviceController> _deviceController;
        Mock<IDeviceDataAccess> _deviceDataAccess;
        Mock<IRemoteLicenseServer> _remoteLicenseServer;
        Mock<ILogger<OptionalFunctionWorkerService>> _logger;
        Mock<IResourceManager> _resourceManager;

        [SetUp]
        public void SetUp()
        {
            _optionalFunctionController = new Mock<IOptionalFunctionsController>();
            _deviceController = new Mock<IDeviceController>();
            _deviceDataAccess = new Mock<IDeviceDataAccess>();
            _remoteLicenseServer = new Mock<IRemoteLicenseServer>();
            _logger = new Mock<ILogger<OptionalFunctionWorkerService>>();
            _resourceManager = new Mock<IResourceManager>();

            var featureStateProvider = new Mock<IFeatureStateProvider>();
            featureStateProvider.Setup(o => o.GetFeatureState())
                .Returns(new FeatureState
                {
                    FeatureSet = OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet.VELRITIX
                });

            var dependencyInjection = new Mock<IDependencyInjection>();
            // The mock object is registered before its setups are added. Moq applies later setups
            // to that same object, so code resolving through IoC still sees them.
            IoC.CreateIoC(dependencyInjection.Object);
            dependencyInjection.Setup(o => o.Get<IResourceManager>()).Returns(_resourceManager.Object);
            // The Lazy wraps the same _deviceDataAccess mock passed to the service constructor, so
            // calls made through either path hit one instance.
            dependencyInjection.Setup(o => o.GetLazy<IDeviceDataAccess>()).Returns(
                new Lazy<IDeviceDataAccess>(() => _deviceDataAccess.Object));
            dependencyInjection.Setup(o => o.Get<IFeatureStateProvider>()).Returns(featureStateProvider.Object);

            // Both GetString overloads echo the key's enum name, with culture ignored. Tests can
            // then compare messages against key names without any resource files.
            _resourceManager.Setup(x => x.GetString(It.IsAny<StringKey>()))
                .Returns((StringKey sk) => sk.ToString());

            _resourceManager.Setup(x => x.GetString(It.IsAny<StringKey>(), It.IsAny<System.Globalization.CultureInfo>()))
                .Returns((StringKey sk, System.Globalization.CultureInfo cult) => sk.ToString());

            _workerService = new OptionalFunctionWorkerService(_remoteLicenseServer.Object, _deviceDataAccess.Object, _logger.Object);
        }
    }
}
