/*
 * Unit tests for DeviceSettingsService that replace every dependency with a Moq mock and hand
 * those mocks to the service through the static IoC container. SetUp builds fresh mocks and
 * registers each one as a Lazy factory on a mocked IDependencyInjection, then creates the service
 * with no constructor arguments. Each test stubs only the call it needs and checks that the
 * service returns or passes through the stubbed value. CreateDeviceInfo builds device model data
 * whose device IDs and single setting ID line up with the IDs the tests pass in.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.DeviceSettings.Services;
using VELRITIX.Utility.DomainModel.DeviceSettings;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Utility.DomainModel.DeviceSettings.Properties;
using VELRITIX.Worker.DeviceSettings.Services.Mste.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.Validation.Abstract;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IRegistryClient = OBROVIK.Utility.Communication.Clients.Abstract.IRegistryClient;
using IValuesValidator = VELRITIX.Worker.DeviceSettings.Services.Validation.Abstract.IValuesValidator;

namespace VELRITIX.UnitTests.DeviceSettings.Services
{
    [TestFixture]
    public class DeviceSettingsServiceTests
    {
        /// <summary>
        /// Fresh mocks are assigned in SetUp before every test, so stubs from one test never leak
        /// into another.
        /// </summary>
        private Mock<IDeviceSettingsDeviceInfoService> _deviceSettingsDeviceInfoService;
        private Mock<IDeviceSettingsDataAccess> _deviceSettingsDataAccess;
        private Mock<IValuesValidator> _valuesValidator;
        private Mock<IRegistryClient> _registryClient;
        private Mock<ITaskManagerClient> _taskManagerClient;
        private Mock<IMsteValuesConverter> _msteValuesConverter;
        private Mock<ILogger<DeviceSettingsService>> _logger;
        private Mock<IPropertyMapManager> _propertyMapManager;

        private DeviceSettingsService _tested;

        /// <summary>
        /// Both the fake device data and the settings dictionaries use this one ID, which lets the
        /// merge and validation tests line their inputs up.
        /// </summary>
        const int cmID = 5454; // string = "Copy/Print Quality"

        [SetUp]
        public void SetUp()
        {
            _deviceSettingsDeviceInfoService = new Mock<IDeviceSettingsDeviceInfoService>();
            _deviceSettingsDataAccess = new Mock<IDeviceSettingsDataAccess>();
            _registryClient = new Mock<IRegistryClient>();
            _valuesValidator = new Mock<IValuesValidator>();
            _taskManagerClient = new Mock<ITaskManagerClient>();
            _msteValuesConverter = new Mock<IMsteValuesConverter>();
            _logger = new Mock<ILogger<DeviceSettingsService>>();
            _propertyMapManager = new Mock<IPropertyMapManager>();

            var dependencyInjectionMock = new Mock<IDependencyInjection>();
            // The container is created before any GetLazy stub is added; because the same mock
            // instance is kept, stubs added afterwards still apply when the service resolves
            // through it.
            IoC.CreateIoC(dependencyInjectionMock.Object);

            // Each Lazy reads the field only when its Value is first used, so the service gets the
            // mock created in this run of SetUp.
            dependencyInjectionMock.Setup(o => o.GetLazy<IRegistryClient>()).Returns(new Lazy<IRegistryClient>(() => _registryClient.Object));
            dependencyInjectionMock.Setup(o => o.GetLazy<IValuesValidator>()).Returns(new Lazy<IValuesValidator>(() => _valuesValidator.Object));
            dependencyInjectionMock.Setup(o => o.GetLazy<ITaskManagerClient>()).Returns(new Lazy<ITaskManagerClient>(() => _taskManagerClient.Object));
            dependencyInjectionMock.Setup(o => o.GetLazy<IMsteValuesConverter>()).Returns(new Lazy<IMsteValuesConverter>(() => _msteValuesConverter.Object));
            dependencyInjectionMock.Setup(o => o.GetLazy<ILogger<DeviceSettingsService>>()).Returns(new Lazy<ILogger<DeviceSettingsService>>(() => _logger.Object));
            dependencyInjectionMock.Setup(o => o.GetLazy<IDeviceSettingsDeviceInfoService>()).Returns(new Lazy<IDeviceSettingsDeviceInfoService>(() => _deviceSettingsDeviceInfoService.Object));
            dependencyInjectionMock.Setup(o => o.GetLazy<IDeviceSettingsDataAccess>()).Returns(new Lazy<IDeviceSettingsDataAccess>(() => _deviceSettingsDataAccess.Object));
            dependencyInjectionMock.Setup(o => o.GetLazy<IPropertyMapManager>()).Returns(new Lazy<IPropertyMapManager>(() => _propertyMapManager.Object));

            // The service is built only after every GetLazy stub exists, so any dependency it
            // resolves through the container is a mock from this run.
            _tested = new DeviceSettingsService();
        }

        [TearDown]
        public void TearDown()
        {
            // Fields are cleared so that no mock outlives its test; the next SetUp replaces them
            // anyway.
            _tested = null;
            _taskManagerClient = null;
            _deviceSettingsDeviceInfoService = null;
            _deviceSettingsDataAccess = null;
            _registryClient = null;
            _valuesValidator = null;
            _msteValuesConverter = null;
            _logger = null;
        }

        [TestCase("deviceId")]
        public void GetCurrentDeviceSettings_Null(string deviceId)
        {
            DeviceSettingsValues deviceSettingsValues = null;

            // The data access returns null, and the assertion below shows the service hands that
            // null back rather than building an empty result.
            _deviceSettingsDataAccess.Setup(x => x.GetSettings(deviceId)).Returns(deviceSettingsValues);
            var result = _tested.GetCurrentDeviceSettings(deviceId);

            ClassicAssert.Null(result);
        }

        [TestCase("deviceId")]
        public void GetCurrentDeviceSettings_NormalFlow(string deviceId)
        {
            _deviceSettingsDataAccess.Setup(x => x.GetSettings(deviceId)).Returns(new DeviceSettingsValues());
            var result = _tested.GetCurrentDeviceSettings(deviceId);

            ClassicAssert.NotNull(result);
        }

        [Test]
        public void CreateSetDeviceSettingsTask_NormalFlow()
        {
            var request = new ScheduleTaskRequest();
            var result = 1;

            // The stub matches this exact request object, so a non-default job ID proves the
            // service forwarded the caller's request rather than building its own.
            _taskManagerClient.Setup(o => o.ScheduleTask(request)).Returns(Task.FromResult(result));

            // Result blocks on the task; the stubbed task has already completed, so this returns
            // at once.
            int? jobId = _tested.CreateSetDeviceSettingsTask(request).Result;

            ClassicAssert.NotNull(jobId);
            ClassicAssert.AreEqual(jobId, result);
        }

        [TestCase("deviceId1")]
        public void CreateGetDeviceSettingsTask_NormalFlow(string deviceId)
        {
            var result = 1;
            // It.IsAny is used because the service builds the ScheduleTaskRequest itself from the
            // device ID and user name, so the test cannot hold the same instance.
            _taskManagerClient.Setup(o => o.ScheduleTask(It.IsAny<ScheduleTaskRequest>())).Returns(Task.FromResult(result));

            int? jobId = _tested.CreateGetDeviceSettingsTask(deviceId, null, "admin").Result;

            ClassicAssert.NotNull(jobId);
            ClassicAssert.AreEqual(result, jobId);
        }

        [TestCase("deviceId")]
        public void CreateSourceFile_NormalFlow(string deviceId)
        {
            var values = new DeviceSettingsValues();
            values.Add(cmID, "On");
            var result = new MsteFileResult(new MemoryStream(), Utility.DomainModel.DeviceSettings.Models.Mste.Enum.MsteFileType.Batch, "test.xml", DeviceSettingsUICategory.Print);

            // The converter is stubbed with the same values and device ID objects, so getting back
            // the same MsteFileResult shows the service returns the converter's output unchanged.
            _msteValuesConverter.Setup(o => o.Serialize(values, deviceId)).Returns(result);

            var fileResult = _tested.CreateSourceFile(values, deviceId);

            ClassicAssert.NotNull(fileResult);
            ClassicAssert.AreEqual(fileResult, result);
        }

        [Test]
        public void GetMergedConstraints_NormalFlow()
        {
            // This dictionary exists only for its Count of one, the number of distinct setting IDs
            // expected after the merge.
            var settings = new DeviceSettingsValues();
            settings.Add(cmID, "On");
            var deviceIds = new[] { "deviceId1", "deviceId2" };
            // Two devices each carry the single cmID setting; merging them should collapse to one
            // entry, so the expected count is 1, not 2.
            var deviceInfos = CreateDeviceInfo(deviceIds.Length);

            // The stub only matches these exact arguments, so the service must ask for model info
            // with null, false and true in these positions to get the fake devices.
            _deviceSettingsDeviceInfoService.Setup(o => o.GetDeviceModelInfo(deviceIds, null, false, true)).Returns(deviceInfos);

            var constraints = _tested.GetMergedConstraints(deviceIds);

            ClassicAssert.NotNull(constraints);
            ClassicAssert.AreEqual(constraints.Count, settings.Count);
        }

        [Test]
        public void ValidateDeviceSettings_NormalFlow()
        {
            var deviceIds = new[] { "deviceId1", };
            var settings = new DeviceSettingsValues { [cmID] = "Text + Photo (Printer Output)", [6106] = "PDF", };
            var deviceInfos = CreateDeviceInfo();
            // This list is what the validator stub below writes into its out parameter.
            var deviceErrors = new List<KeyValuePair<int, DeviceSettingError>>
            {
                new KeyValuePair<int, DeviceSettingError>(6106, DeviceSettingError.Required),
            };

            _deviceSettingsDeviceInfoService.Setup(o => o.GetDeviceModelInfo(deviceIds, null, false, true)).Returns(deviceInfos);
            // Moq records the current value of deviceErrors at setup time and assigns it to the
            // out argument on a matching call; settings and the first device info must be the very
            // objects the service passes.
            _valuesValidator.Setup(o => o.Validate(settings, deviceInfos.FirstOrDefault(), out deviceErrors)).Returns(false);

            var errors = _tested.ValidateDeviceSettings(deviceIds, settings);

            ClassicAssert.NotNull(errors);
            // With one device and a failing validation, the service is expected to return exactly
            // one error entry, keyed per device.
            ClassicAssert.AreEqual(errors.Count(), deviceIds.Length);
        }

        [Test]
        [TestCase("deviceId")]
        public void CreateGetAdvancedSettingsTask_NormalFlow(string deviceId)
        {
            var result = 1;
            _taskManagerClient.Setup(o => o.ScheduleTask(It.IsAny<ScheduleTaskRequest>())).Returns(Task.FromResult(result));

            // The method is called with a device ID and user name, and the task manager stub
            // returns 1 for any request.
            int? jobId = _tested.CreateGetAdvancedSettings(deviceId, "admin").Result;

            ClassicAssert.NotNull(jobId);
            ClassicAssert.AreEqual(jobId, result);
        }

        [Test]
        [OBROVIKTestCaseId("NNDM-4462")]
        [TestCase("deviceId")]
        public void GetAdvancedDeviceSettings_NormalFlow(string deviceId)
        {
            var settings = new DeviceSettingsValues();

            // The same instance is returned from data access, so equality here confirms a
            // pass-through without copying or filtering.
            _deviceSettingsDataAccess.Setup(o => o.GetAdvancedSettings(deviceId)).Returns(settings);

            var foundSettings = _tested.GetAdvancedDeviceSettings(deviceId);

            ClassicAssert.NotNull(foundSettings);
            ClassicAssert.AreEqual(settings, foundSettings);
        }

        /// <summary>
        /// Builds count device descriptions whose IDs run from deviceId1 upward; for count 2 the
        /// IDs are "deviceId1" and "deviceId2", matching the arrays used in the tests.
        /// </summary>
        private List<DeviceSettingsDeviceInfo> CreateDeviceInfo(int count = 1)
        {
            var foundInfos = new List<DeviceSettingsDeviceInfo>();

            for (int i = 0; i < count; i++)
            {
                // The setting is described only by its common property info; the remaining
                // constructor arguments are left false or null because the tests do not read them.
                var commonSettingInfo = new DeviceCommonSettingInfo(
                    new CommonPropertyInfo(
                        settingId: cmID,
                        optionGroup: 0,
                        gridId: DeviceSettingsGridId.PrintQuality,
                        category: DeviceSettingsCategory.A3ColorFunction,
                        categoryOrder: 0,
                        categoryType: DeviceSettingsUICategory.Print,
                        sectionType: DeviceSettingsUISection.Copy_PrintQuality,
                        converterInfo: null,
                        password: null),
                        false,
                        null,
                        null,
                        false,
                        null);


                // The dictionary key must equal the settingId given above so lookups by cmID find
                // this entry.
                var strUnit = new Dictionary<int, DeviceSettingInfo>
                {
                    { cmID, commonSettingInfo },
                };

                // isConstraintsOmitted is true, and the grid and advanced info are null, so each
                // device carries only the one setting entry.
                var deviceInfo = new DeviceSettingsDeviceInfo(
                    information: new DeviceInformation($"deviceId{i + 1}", "model", null, null, null, null),
                    parents: strUnit,
                    gridInfo: null,
                    isConstraintsOmitted: true,
                    advancedInfo: null);

                foundInfos.Add(deviceInfo);
            }

            return foundInfos;
        }
    }
}
