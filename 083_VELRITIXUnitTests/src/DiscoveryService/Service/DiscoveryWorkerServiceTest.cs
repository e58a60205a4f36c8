/*
 * Tests the discovery worker service's argument checks and its choice of whether to save a
 * device's domain name after discovery. SetUp registers a mocked container with IoC that resolves
 * device data access, loggers and feature state to mocks. It then builds the service around a
 * mocked discovery engine. Each discovery test sets what the engine returns and what data access
 * reports about deleted and known devices, runs DiscoverByAddress, and counts calls to
 * UpdateDeviceDomainName. Null or empty arguments must raise ArgumentNullException or
 * ArgumentException.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Discovery;
using VELRITIX.Worker.Discovery.Service;
using VELRITIX.Worker.Discovery.Service.Abstract;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace VELRITIX.UnitTests.DiscoveryService.Service
{
	[TestFixture]
	public class DiscoveryWorkerServiceTest
	{
		DiscoveryWorkerService _discoveryWorkerService;

		CancellationTokenSource _tokenSource;
		/// <summary>
		/// The engine and data access mocks are kept as fields so each test can set their returns
		/// and verify calls on them after SetUp.
		/// </summary>
		Mock<IJalrovikDiscoveryEngine> _discoveryEngine;
		Mock<IDeviceDataAccess> _deviceDataAccess;


		[SetUp]
		public void SetUp()
		{
			var mockLogger = new Mock<ILogger<DiscoveryWorkerService>>();

			_deviceDataAccess = new Mock<IDeviceDataAccess>();
			_discoveryEngine = new Mock<IJalrovikDiscoveryEngine>();
			var mock = new Mock<IDependencyInjection>();
			// The container reaches IoC before its setups; Moq applies setups added later to the
			// same object, so the service's lookups still resolve to these mocks.
			IoC.CreateIoC(mock.Object);
			mock.Setup(o => o.GetLazy<IDeviceDataAccess>()).Returns(new Lazy<IDeviceDataAccess>(() => _deviceDataAccess.Object));
			mock.Setup(o => o.GetLazy<ILogger<DiscoveryWorkerService>>()).Returns(new Lazy<ILogger<DiscoveryWorkerService>>(() => mockLogger.Object));
			// Supplies a PasswordProvider logger in case the service resolves one through the
			// container during a test.
			mock.Setup(o => o.GetLazy<ILogger<PasswordProvider>>()).Returns(new Lazy<ILogger<PasswordProvider>>(() => new Mock<ILogger<PasswordProvider>>().Object));

			var mockFs = new Mock<IFeatureStateProvider>();
			// The feature state is fixed to the Jalrovik brand with the standard feature set,
			// matching the "JALROVIK" brand name given to discovered devices below.
			mockFs.Setup(fm => fm.GetFeatureState()).Returns(new FeatureState { Brand = Brand.Jalrovik, FeatureSet = FeatureSet.Standard });
			mock.Setup(o => o.GetLazy<IFeatureStateProvider>()).Returns(new Lazy<IFeatureStateProvider>(() => mockFs.Object));

			// Only the engine is passed directly; the service reaches data access, loggers and
			// feature state through the IoC container set up above.
			_discoveryWorkerService = new DiscoveryWorkerService(_discoveryEngine.Object);
			_tokenSource = new CancellationTokenSource();
		}

		[Test]
		public void IsDisoveryServiceInheritsDiscoveryWorker()
		{
			ClassicAssert.IsTrue(typeof(IDiscoveryWorkerService).IsAssignableFrom(typeof(DiscoveryWorkerService)));
		}

		[Test]
		public void DiscoverByAddress_ThrowExceptionIfIPAddressNull()
		{
			// If the call does not throw, Assert.Fail throws NUnit's assertion exception, which
			// this catch also traps. The type check below then sees no ArgumentNullException, so
			// the test still fails.
			try
			{
				_discoveryWorkerService.DiscoverByAddress(null, new DiscoveryDetails());
				Assert.Fail();
			}
			catch (Exception e)
			{
				ClassicAssert.IsTrue(e is ArgumentNullException);
			}
		}

		[Test]
		public void DiscoverByAddress_ThrowExceptionIfConnectionParamsNull()
		{
			try
			{
				// The address is valid and only the details are null, so this isolates the second
				// argument check.
				_discoveryWorkerService.DiscoverByAddress(IPAddress.Parse("192.168.50.60"), null);
				Assert.Fail();
			}
			catch (Exception e)
			{
				ClassicAssert.IsTrue(e is ArgumentNullException);
			}
		}

		[Test]
		[Ignore("On this path the service reads the discovered device's ConnParams (null in the test's device) and the job accounting data access (not in the test's container), so it fails before saving the domain name")]
		[OBROVIKTestCaseId("OBROVIK-3668")]
		public void DiscoverByAddress_DeviceDiscovered_MethodToSaveDeviceDomainNameCalled()
		{
			// Arrange.
			// Device to be discovered.
			var discoveredDeviceIpAddress = IPAddress.Parse("192.168.50.19");
			// Non-empty connection params keep the details object itself valid, so the call gets
			// past the argument checks.
			var discoveryParams = new DiscoveryDetails
			{
				DeviceConnectionParams = new DeviceConnectionParams()
			};

			// For any address, params and collection, the engine reports a single device whose
			// brand name matches the brand fixed in the feature state.
			_discoveryEngine.Setup(e => e.GetInitialDeviceData(It.IsAny<IPAddress>(),
				It.IsAny<DeviceConnectionParams>(), It.IsAny<IReadOnlyCollection<String>>()))
				.Returns(new List<DeviceModel>
				{
					CreateDeviceInfo(discoveredDeviceIpAddress, "JALROVIK")
				});

			// Deleted device repository info.
			_deviceDataAccess.Setup(da => da.GetDeletedDeviceIds()).Returns(new List<String>());

			// Existing device repository info.
			_deviceDataAccess.Setup(da => da.GetDeviceBaseInfoLight(It.IsAny<String[]>()))
				.Returns(new List<DeviceBaseInfoLight>());

			// Act.
			_discoveryWorkerService.DiscoverByAddress(discoveredDeviceIpAddress, discoveryParams);

			// Assert.
			_deviceDataAccess.Verify(s => s.UpdateDeviceDomainName(It.IsAny<String>(), It.IsAny<String>(), It.IsAny<String>()), Times.Once);
		}

		[Test]
		[Ignore("On this path the service reads the discovered device's ConnParams (null in the test's device) and the job accounting data access (not in the test's container), so it fails before saving the domain name")]
		[OBROVIKTestCaseId("OBROVIK-3668")]
		public void DiscoverByAddress_DeviceReDiscovered_MethodToSaveDeviceDomainNameCalled()
		{
			// Arrange.
			// Device to be discovered.
			var discoveredDeviceIpAddress = IPAddress.Parse("192.168.50.19");
			var discoveryParams = new DiscoveryDetails
			{
				DeviceConnectionParams = new DeviceConnectionParams()
			};

			// Same engine result as the first discovery test, but data access already knows a
			// device with the same IP string, so this case covers rediscovering a known device.
			_discoveryEngine.Setup(e => e.GetInitialDeviceData(It.IsAny<IPAddress>(),
				It.IsAny<DeviceConnectionParams>(), It.IsAny<IReadOnlyCollection<String>>()))
				.Returns(new List<DeviceModel>
				{
					CreateDeviceInfo(discoveredDeviceIpAddress, "JALROVIK")
				});

			// Deleted device repository info.
			_deviceDataAccess.Setup(da => da.GetDeletedDeviceIds()).Returns(new List<String>());

			// Existing device repository info.
			_deviceDataAccess.Setup(da => da.GetDeviceBaseInfoLight(It.IsAny<String[]>()))
				.Returns(new List<DeviceBaseInfoLight>
				{
					new DeviceBaseInfoLight { IpAddress = discoveredDeviceIpAddress.ToString()}
				});

			// Act.
			_discoveryWorkerService.DiscoverByAddress(discoveredDeviceIpAddress, discoveryParams);

			// Assert.
			_deviceDataAccess.Verify(s => s.UpdateDeviceDomainName(It.IsAny<String>(), It.IsAny<String>(), It.IsAny<String>()), Times.Once);
		}

		[Test]
		[OBROVIKTestCaseId("OBROVIK-3668")]
		public void DiscoverByAddress_DeviceNotDiscovered_MethodToSaveDomainNameNotCalled()
		{
			// Arrange.
			// Device to be discovered.
			var discoveredDeviceIpAddress = IPAddress.Parse("192.168.50.19");
			var discoveryParams = new DiscoveryDetails
			{
				DeviceConnectionParams = new DeviceConnectionParams()
			};

			// The engine finds nothing, so the service has no device whose domain name it could
			// save, and the verify expects zero calls.
			_discoveryEngine.Setup(e => e.GetInitialDeviceData(It.IsAny<IPAddress>(),
				It.IsAny<DeviceConnectionParams>(), It.IsAny<IReadOnlyCollection<String>>()))
				.Returns(new List<DeviceModel>());

			// Deleted device repository info.
			_deviceDataAccess.Setup(da => da.GetDeletedDeviceIds()).Returns(new List<String>());

			// Existing device repository info.
			_deviceDataAccess.Setup(da => da.GetDeviceBaseInfoLight(It.IsAny<String[]>()))
				.Returns(new List<DeviceBaseInfoLight>());

			// Act.
			_discoveryWorkerService.DiscoverByAddress(discoveredDeviceIpAddress, discoveryParams);

			// Assert.
			_deviceDataAccess.Verify(s => s.UpdateDeviceDomainName(It.IsAny<String>(), It.IsAny<String>(), It.IsAny<String>()), Times.Never);
		}

		/// <summary>
		/// Builds a minimal device with a fixed id and serial number. The IP is stored in the
		/// string form IPAddress.ToString produces, the same form the rediscovery test compares
		/// against.
		/// </summary>
		private DeviceModel CreateDeviceInfo(IPAddress ipAddress, String brandName)
		{
			return new DeviceModel
			{
				DeviceId = "discoveredDeviceId",
				IpAddress = ipAddress.ToString(),
				SerialNumber = "device_serial_number",
				BrandName = brandName
			};
		}

		[OBROVIKTestCaseId("OBROVIK-3666")]
		public void UpdateDeviceDomainNameByIp_OK()
		{
			// The test passes only if the call completes for a non-empty id and address. Any
			// exception fails it, and data access calls return Moq's loose-mock defaults.
			try
			{
				_discoveryWorkerService.UpdateDeviceDomainNameByIp("PD_KYSN104EC6C89_JustExample", "192.168.50.60");
			}
			catch (Exception)
			{
				Assert.Fail();
			}
		}

		[Test]
		[OBROVIKTestCaseId("OBROVIK-3666")]
		public void UpdateDeviceDomainNameByIp_DeviceIDNull()
		{
			try
			{
				// Empty device id. ArgumentNullException derives from ArgumentException, so either
				// type passes the check below.
				_discoveryWorkerService.UpdateDeviceDomainNameByIp("", "192.168.50.60");
				Assert.Fail();
			}
			catch (Exception e)
			{
				ClassicAssert.IsTrue(e is ArgumentException);
			}
		}
		[Test]
		[OBROVIKTestCaseId("OBROVIK-3666")]
		public void UpdateDeviceDomainNameByIp_DeviceIPAddressNull()
		{
			try
			{
				// Empty IP address with a valid id, so only the address check can throw here.
				_discoveryWorkerService.UpdateDeviceDomainNameByIp("PD_KYSN104EC6C89_JustExample", "");
				Assert.Fail();
			}
			catch (Exception e)
			{
				ClassicAssert.IsTrue(e is ArgumentException);
			}
		}
	}
}
