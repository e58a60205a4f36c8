/*
 * Unit tests for the device service. SetUp builds fresh Moq mocks for the data-access layers,
 * clients and logger, registers them (mostly as lazy factories) in a mocked dependency-injection
 * container handed to IoC.CreateIoC, and then builds the service with no arguments. Each test
 * configures the data-access calls it needs, calls the matching service method and asserts that
 * the result comes back unchanged or that the arguments reached the data access. Because SetUp
 * runs before every test, the mocks and container are rebuilt each time, so setups cannot carry
 * over from one test to the next.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Services;
using VELRITIX.Service.Device.Services.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Enums;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.DeviceService.Services
{
	/// <summary>
	/// NUnit runs SetUp before each test in this fixture, so the mock fields below always hold the
	/// instances created for the current test.
	/// </summary>
	[TestFixture]
	public class DeviceServiceTests
	{
		#region Data
		private Mock<ILogger<Service.Device.Services.DeviceService>> _loggerMock;
		private Mock<IRegistryClient> _registryClientMock;
		private Mock<IDeviceDataAccess> _accessDeviceDataAccessMock;
		private Mock<IDeviceAlertDataAccess> _deviceAlertDataAccessMock;
		/// <summary>
		/// Holds the IDeviceRegistrationDataAccess mock; only the alerts test configures it, to
		/// answer brand-name lookups.
		/// </summary>
		private Mock<IDeviceRegistrationDataAccess> _deviceDataDataAccessMock;
		private Mock<IRuleManagerClient> _ruleManagerClientMock;
		private Mock<IScepDataAccess> _scepDataAccessMock;
		/// <summary>
		/// Configured in SetUp so that every GetFeatureState call returns a state whose FeatureSet
		/// is Premium.
		/// </summary>
		private Mock<IFeatureStateProvider> _featureStateProvider;
		private IDeviceService _deviceService;

		/// <summary>
		/// Any HttpMessageHandler the service asks the container for is this stub, so HTTP sends
		/// through it never leave the process.
		/// </summary>
		private readonly HttpMessageHandler _httpMessageHandler = new StubMessageHandler();

		class StubMessageHandler : HttpMessageHandler
		{
			protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
			{
				// A new HttpResponseMessage with nothing set has status 200 OK and no content;
				// every request gets one.
				return Task.FromResult(new HttpResponseMessage());
			}
		}

		private const string DeviceId = "device_id";
		/// <summary>
		/// The constant has the same name as its enum type, so the value has to be fully qualified
		/// to refer to the enum and not to the constant.
		/// </summary>
		private const DataRange DataRange = VELRITIX.Utility.DomainModel.Device.Enums.DataRange.Last24Hours;
		#endregion

		#region Set Up
		[SetUp]
		public void SetUp()
		{
			_loggerMock = new Mock<ILogger<Service.Device.Services.DeviceService>>();
			_registryClientMock = new Mock<IRegistryClient>();
			_ruleManagerClientMock = new Mock<IRuleManagerClient>();
			_accessDeviceDataAccessMock = new Mock<IDeviceDataAccess>();
			_deviceAlertDataAccessMock = new Mock<IDeviceAlertDataAccess>();
			_deviceDataDataAccessMock = new Mock<IDeviceRegistrationDataAccess>();
			_scepDataAccessMock = new Mock<IScepDataAccess>();
			_featureStateProvider = new Mock<IFeatureStateProvider>();

			// The container itself is a mock: each Get or GetLazy call below returns the object
			// set up for that type.
			var iocMock = new Mock<IDependencyInjection>();
			_featureStateProvider.Setup(da => da.GetFeatureState()).Returns(new FeatureState { FeatureSet = OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet.Premium });
			iocMock.Setup(o => o.Get<IFeatureStateProvider>()).Returns(_featureStateProvider.Object);
			// Each Lazy wraps a private factory that reads the mock field only when Value is first
			// read, and that field already holds the mock created earlier in this SetUp.
			iocMock.Setup(o => o.GetLazy<IScepDataAccess>()).Returns(new Lazy<IScepDataAccess>(GetScepDataAccessMock));
			iocMock.Setup(o => o.GetLazy<IDeviceDataAccess>()).Returns(new Lazy<IDeviceDataAccess>(GetDeviceDataAccessMock));
			iocMock.Setup(o => o.GetLazy<IDeviceAlertDataAccess>()).Returns(new Lazy<IDeviceAlertDataAccess>(GetDeviceAlertDataAccessMock));
			iocMock.Setup(o => o.GetLazy<IDeviceRegistrationDataAccess>()).Returns(new Lazy<IDeviceRegistrationDataAccess>(GetDeviceRegistrationDataAccessMock));
			iocMock.Setup(o => o.Get<IRuleManagerClient>()).Returns(_ruleManagerClientMock.Object);
			iocMock.Setup(o => o.GetLazy<ILogger<Service.Device.Services.DeviceService>>()).Returns(new Lazy<ILogger<Service.Device.Services.DeviceService>>(GetLoggerMock));
			iocMock.Setup(o => o.GetLazy<IRegistryClient>()).Returns(new Lazy<IRegistryClient>(GetRegistryClientMock));
			iocMock.Setup(o => o.Get<HttpMessageHandler>()).Returns(_httpMessageHandler);

			// The container must be registered before the service is constructed, because the
			// parameterless constructor leaves the container as the only place the service can
			// take its dependencies from.
			IoC.CreateIoC(iocMock.Object);
			_deviceService = new Service.Device.Services.DeviceService();
		}
		#endregion

		#region Test Case
		/// <summary>
		/// NUnit skips this test. The arrange and assert steps still show the expected pass-through
		/// of the properties object.
		/// </summary>
		[Ignore("DeviceService.GetDeviceProperties (064) reads lib/Conf/location-length-model-group.xml through LocationLengthModelHandler (017); no part holds that file")]
		[Test]
		public void GetDevicePropertiesSuccessfulResult()
		{
			DeviceProperties deviceProperties = new DeviceProperties
			{
				Tags = new[] { "tag1", "tag2" },
				ConnectionParams = new DeviceConnectionParams()
			};
			_accessDeviceDataAccessMock.Setup(o => o.GetDeviceProperties(DeviceId)).Returns(deviceProperties);
			ClassicAssert.AreEqual(_deviceService.GetDeviceProperties(DeviceId), deviceProperties);
		}

		[TestCase(true)]
		[TestCase(false)]
		public void RestoreDevices_ValidDeviceIdsParameter_ServiceReturnedTheSameResultAsDataAccessReturned(bool resultToCheck)
		{
			//Arrange
			var deviceIdsToCheck = new List<string>
			{
				"deviceId1",
				"deviceId2"
			};

			// It.IsNotNull matches any non-null sequence, so the service may pass its own copy or
			// projection of the ids and not this list.
			_accessDeviceDataAccessMock
				.Setup(da => da.RestoreDevicesById(It.IsNotNull<IEnumerable<string>>()))
				.Returns(resultToCheck);

			//Act
			var result = _deviceService.RestoreDevices(deviceIdsToCheck);

			//Assert
			ClassicAssert.AreEqual(resultToCheck, result);
		}


		[Test]
		public void RestoreDevices_ValidDeviceIdsParameter_DataAccessCalledWithCorrectParameters()
		{
			//Arrange
			var deviceIdsToCheck = new List<string>
			{
				"deviceId1",
				"deviceId2"
			};
			IEnumerable<string> enumerableToCheck = null;

			// The callback stores the argument Moq received, so the assertions can look at what
			// the service really passed on.
			_accessDeviceDataAccessMock
				.Setup(da => da.RestoreDevicesById(It.IsNotNull<IEnumerable<string>>()))
				.Callback<IEnumerable<string>>(x => enumerableToCheck = x)
				.Returns(true);

			//Act
			_deviceService.RestoreDevices(deviceIdsToCheck);

			//Assert
			_accessDeviceDataAccessMock.Verify(da => da.RestoreDevicesById(It.IsNotNull<IEnumerable<string>>()), Times.Once);
			// Has.Member checks only that each id is contained. Order and any extra elements are
			// not asserted.
			foreach (var deviceId in deviceIdsToCheck)
			{
				Assert.That(enumerableToCheck, Has.Member(deviceId));
			}
		}




		[OBROVIKTestCaseId("OBROVIK-666_35")]
		[Test]
		[TestCase("description")]
		public void UpdateDeviceDescriptionSuccessfulResult(string deviceDescription)
		{
			var partDescription = deviceDescription;
			bool partResultBool = true;

			// Moq compares the arguments with Equals. The service has to forward DeviceId and the
			// same description for the setup to return true.
			_accessDeviceDataAccessMock.Setup(o => o.UpdateDeviceDescription(DeviceId, partDescription)).Returns(partResultBool);
			ClassicAssert.AreEqual(_deviceService.UpdateDeviceDescription(DeviceId, deviceDescription), partResultBool);

		}

		[OBROVIKTestCaseId("OBROVIK-666_34")]
		[Test]
		public void UpdateDeviceConnectionParamsSuccessfulResult()
		{
			bool resultBool = true;
			//When UpdateDeviceConnectionParams() method is invoked, it validates IP address and Mac address. It require to get Connection params from the database.
			_accessDeviceDataAccessMock.Setup(o => o.GetDeviceConnectionParams(DeviceId)).Returns(new DeviceConnectionParams());

			var part_connection_params = new DeviceConnectionParams();
			// Moq matches this argument with Equals, so the service has to pass this same
			// instance, or one equal to it, through. Otherwise the loose mock returns
			// default(bool), which is false, and the assertion fails.
			_accessDeviceDataAccessMock.Setup(o => o.UpdateDeviceConnectionParams(DeviceId, part_connection_params)).Returns(resultBool);

			var actualResult = _deviceService.UpdateDeviceConnectionParams(DeviceId, part_connection_params);
			ClassicAssert.AreEqual(resultBool, actualResult);

		}

		[OBROVIKTestCaseId("OBROVIK-666_35")]
		[Test]
		public void UpdateDeviceTagsSuccessfulResult()
		{
			var valuesTags = new List<string>
			{
				"tag1",
				"tag2",
			};
			
			bool resultBool = true;
			int archiveLimit = 2;

			// The setup matches only DeviceId, this list (by Equals) and an archive limit of 2. A
			// changed list or limit would make the loose mock return false.
			_accessDeviceDataAccessMock.Setup(o => o.UpdateDeviceTags(DeviceId, valuesTags, archiveLimit)).Returns(resultBool);
			var actualResult = _deviceService.UpdateDeviceTags(DeviceId, valuesTags, archiveLimit);
			ClassicAssert.AreEqual(resultBool, actualResult);

		}

		[Test]
		public void GetDeviceCountersSuccessfulResult()
		{
			DeviceCounters counters = new DeviceCounters();
			_accessDeviceDataAccessMock.Setup(o => o.GetDeviceCounters(DeviceId)).Returns(counters);
			ClassicAssert.AreEqual(_deviceService.GetDeviceCounters(DeviceId), counters);
		}

		[Test]
		public void GetDeviceAlertsSuccessfulResult()
		{
			List<DeviceAlert> lstAlert = new List<DeviceAlert>();
			DeviceAlert alert = new DeviceAlert()
			{
			};
			lstAlert.Add(alert);
			// The service is expected to request alerts with a count of 15. Any other count gets
			// the mock's default result and not this one-element list.
			_deviceAlertDataAccessMock.Setup(o => o.Get(DeviceId, 15)).Returns(lstAlert);

			// Any device id gets "test_device" as its brand name, so a brand lookup made while
			// building alerts succeeds.
			_deviceDataDataAccessMock.Setup(da => da.GetDeviceBrandName(It.IsAny<string>())).Returns("test_device");

			// Only the counts are compared: one alert goes in, so one alert has to come out.
			ClassicAssert.AreEqual(_deviceService.GetDeviceAlerts(DeviceId).Count, lstAlert.Count);
		}
		[Test]
		public void GetDeviceCountersHistory()
		{
			var counters = new DeviceCounters { A3BlackAndWhite = 1, A3FullColor = 1 };
			var counterLst = new List<DeviceCounters> { counters };

			_accessDeviceDataAccessMock.Setup(o => o.GetDeviceCountersHistory(DeviceId, DataRange)).Returns(counterLst);
			var actualResult = _deviceService.GetDeviceCountersHistory(DeviceId, DataRange);

			ClassicAssert.NotNull(actualResult);
			// NUnit compares collections element by element, so this passes for the same list or
			// for an equal list of counters.
			ClassicAssert.AreEqual(counterLst, actualResult);
		}

		//Certificate

		[Test]
		public void GetCertificates_SuccessfulResult()
		{
			//Arrange
			var certificates = new List<DeviceCertificate>();
			_accessDeviceDataAccessMock.Setup(o => o.GetDeviceCertificates(DeviceId)).Returns(certificates);

			//Act
			var actualResult = _deviceService.GetDeviceCertificates(DeviceId);

			//Assert
			ClassicAssert.NotNull(actualResult);
			ClassicAssert.AreEqual(certificates, actualResult);
		}



		[Test]
		public void GetTonerHistory()
		{
			var toners = new Toners { Black = 1, Cyan = 1, Yellow = 1, Magenta = 1 };
			var tonerLst = new List<Toners> { toners };

			_accessDeviceDataAccessMock.Setup(o => o.GetTonerHistory(DeviceId, DataRange)).Returns(tonerLst);
			var actualResult = _deviceService.GetTonerHistory(DeviceId, DataRange);

			ClassicAssert.NotNull(actualResult);
			ClassicAssert.AreEqual(tonerLst, actualResult);
		}


		[TestCase(true)]
		[TestCase(false)]
		public void GetDeviceHomePage_OnDefault(bool isUseSSL)
		{
			const string prefixSSL = "https://";
			const string prefix = "http://";

			var adaptorParams = new DeviceAdaptorParams() { IsUseSSL = isUseSSL, IpAddress = "192.168.50.100" };
			var prefixToCheck = isUseSSL ? prefixSSL + adaptorParams.IpAddress : prefix + adaptorParams.IpAddress;
			_accessDeviceDataAccessMock.Setup(o => o.GetDeviceAdaptorParams(DeviceId)).Returns(adaptorParams);

			var actualResult2 = _deviceService.GetDeviceHomePage(DeviceId);

			// Result blocks until the task returned by GetDeviceHomePage completes.
			var result = actualResult2.Result;

			ClassicAssert.NotNull(result);
			ClassicAssert.AreEqual(prefixToCheck, result.Link);
		}

		[Test]
		public void GetDeviceHomePage_GlobalIPv6Address_LinkIsBracketed()
		{
			_accessDeviceDataAccessMock.Setup(o => o.GetDeviceAdaptorParams(DeviceId)).Returns(new DeviceAdaptorParams() { IsUseSSL = true, IpAddress = "2001:db8::10" });

			var result = _deviceService.GetDeviceHomePage(DeviceId).Result;

			ClassicAssert.AreEqual("https://[2001:db8::10]", result.Link);
		}

		[Test]
		public void UpdateNetworkInterfaceSettings_NewInterfaceWithoutNewPassword_IsSaved()
		{
			// The stored settings hold one interface that already has a login password.
			var stored = new DeviceNetworkInterfacesSettings { NetworkInterfaces = new List<NetworkInterfaceSettings> { new NetworkInterfaceSettings { IpAddress = "192.168.50.100", LoginPassword = "stored" } } };
			// The update reuses the stored interface object and adds a second interface with no
			// LoginPassword set, so only the new interface lacks a password.
			var update = new DeviceNetworkInterfacesSettings { NetworkInterfaces = new List<NetworkInterfaceSettings> { stored.NetworkInterfaces[0], new NetworkInterfaceSettings { IpAddress = "192.168.50.101" } } };
			_accessDeviceDataAccessMock.Setup(o => o.GetNetworkInterfaceSettings(DeviceId)).Returns(stored);
			// This returns true only if the service passes on the same update object (by Equals),
			// so the test expects the update to be saved as given.
			_accessDeviceDataAccessMock.Setup(o => o.UpdateNetworkInterfaceSettings(DeviceId, update)).Returns(true);

			ClassicAssert.IsTrue(_deviceService.UpdateNetworkInterfaceSettings(DeviceId, update));
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// These factories back the Lazy registrations in SetUp. Each returns the Object of the
		/// mock field for the current test.
		/// </summary>
		private IScepDataAccess GetScepDataAccessMock()
		{
			return _scepDataAccessMock.Object;
		}

		private IDeviceDataAccess GetDeviceDataAccessMock()
		{
			return _accessDeviceDataAccessMock.Object;
		}

		private IDeviceAlertDataAccess GetDeviceAlertDataAccessMock()
		{
			return _deviceAlertDataAccessMock.Object;
		}

		private IDeviceRegistrationDataAccess GetDeviceRegistrationDataAccessMock()
		{
			return _deviceDataDataAccessMock.Object;
		}

		private ILogger<Service.Device.Services.DeviceService> GetLoggerMock()
		{
			return _loggerMock.Object;
		}

		private IRegistryClient GetRegistryClientMock()
		{
			return _registryClientMock.Object;
		}
		#endregion
	}
}
