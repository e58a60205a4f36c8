/*
 * Checks that the discovery service controller sits in the expected controller hierarchy and that
 * a request with no operation yields a bad-request result. NUnit runs SetUp before each test.
 * SetUp registers a mocked dependency-injection container with IoC, so lazily resolved device data
 * access and feature state come from mocks. It then builds a fresh controller from a mocked
 * request container and logger, so no mock expectations carry over between tests.
 */
using System;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Discovery.Controllers;
using VELRITIX.Worker.Discovery.Controllers;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.DiscoveryService.Controllers
{
	[TestFixture]
	public class DiscoveryServiceControllerTests
	{
		Mock<IRequestContainer> _mockRequestProcesor;
        Mock<ILogger<DiscoveryServiceController>> _loggerMock;
        DiscoveryServiceController _controller;

		[SetUp]
		public void SetUp()
		{
			var accessMock = new Mock<IDeviceDataAccess>();
			var mock = new Mock<IDependencyInjection>();
			// The container is given to IoC before its setups are added. Moq applies later setups
			// to the same mock object, so later lookups still get the mocks.
			IoC.CreateIoC(mock.Object);
			mock.Setup(o => o.GetLazy<IDeviceDataAccess>()).Returns(new Lazy<IDeviceDataAccess>(() => accessMock.Object));

			var mockFs = new Mock<IFeatureStateProvider>();
			mockFs.Setup(fm => fm.GetFeatureState()).Returns(new FeatureState { Brand = Brand.Jalrovik, FeatureSet = FeatureSet.Standard });
			// Feature state is offered both lazily and directly, so either lookup style gets the
			// same fixed state.
			mock.Setup(o => o.GetLazy<IFeatureStateProvider>()).Returns(new Lazy<IFeatureStateProvider>(() => mockFs.Object));
			mock.Setup(o => o.Get<IFeatureStateProvider>()).Returns(mockFs.Object);

            _mockRequestProcesor = new Mock<IRequestContainer>();
			_loggerMock = new Mock<ILogger<DiscoveryServiceController>>();
			_controller = new DiscoveryServiceController(_mockRequestProcesor.Object, _loggerMock.Object);
		}

		[Test]
		public void IsDisoveryServiceInheritsDiscoveryWorker()
		{
			// The checks confirm a chain: the controller derives from DiscoveryWorkerController,
			// which derives from WorkerDependendController, each closed over the controller type
			// itself.
			ClassicAssert.IsTrue(typeof(WorkerDependendController<DiscoveryServiceController>).IsAssignableFrom(typeof(DiscoveryServiceController)));
			ClassicAssert.IsTrue(typeof(DiscoveryWorkerController<DiscoveryServiceController>).IsAssignableFrom(typeof(DiscoveryServiceController)));
			ClassicAssert.IsTrue(typeof(WorkerDependendController<DiscoveryServiceController>).IsAssignableFrom(typeof(DiscoveryWorkerController<DiscoveryServiceController>)));
		}

		[Test]
		public void NotifyopeartionRequested_ProducesBadRequestObjectResultIfNoOperation()
		{
			// NoOperation is the rejected case, and only the result's type is asserted, not its
			// message.
			var result = _controller.NotifyOperationRequested(OperationType.NoOperation);
			ClassicAssert.IsNotNull(result);
			Assert.That(result, Is.InstanceOf<BadRequestObjectResult>());
		}
	}
}
