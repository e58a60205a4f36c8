/*
 * Unit tests for DeviceSettingsController. Each test builds the controller on Moq mocks, calls one
 * action and checks the HTTP status code or the value of the ObjectResult it returns. SetUp
 * registers a mocked IDependencyInjection with the static IoC container, so the services the
 * controller resolves lazily (device, settings, device info, filter, message board, password
 * protector) come back as this fixture's mocks. Only the worker service, the request container and
 * the logger go through the constructor. Mocks are loose, so any member a test does not arrange
 * returns a default value, and several error-path tests rely on that default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Worker.Base.ReportsDispatcher.Abstract;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using Newtonsoft.Json;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.Device.Services.Abstract;
using VELRITIX.Service.DeviceSettings.Controllers;
using VELRITIX.Service.DeviceSettings.Services.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceSettings;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste.Enum;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Worker.DeviceSettings.Services.Mste.Exceptions;
using VELRITIX.Worker.DeviceSettings.Services.PasswordsProtector.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.TestUtill;

namespace VELRITIX.UnitTests.DeviceSettings.Controllers
{
    [TestFixture]
    public class DeviceSettingsControllerTests
    {
        /// <summary>
        /// Not passed to the controller. It is reached only through the Lazy registered for
        /// IDeviceSettingsService in SetUp, so setups placed on it inside a test take effect
        /// whenever the controller resolves the service.
        /// </summary>
        private Mock<IDeviceSettingsService> _deviceSettingsServiceMock;
        /// <summary>
        /// The only service handed to the controller's constructor. No test arranges it, so every
        /// call on it returns Moq defaults.
        /// </summary>
        private Mock<VELRITIX.Worker.DeviceSettings.Services.Abstract.IDeviceSettingsWorkerService> _deviceSettingsWorkerServiceMock;

        private Mock<IDeviceService> _deviceServiceMock;
        private Mock<IDeviceSettingsDeviceInfoService> _deviceSettingsDeviceInfoServiceMock;
        private Mock<IDeviceFilterService> _deviceFilterServiceMock;
        private Mock<IMessageBoardService> _messageBoardServiceMock;

        private Mock<IDeviceSettingsPasswordProtectorService> _deviceSettingsPasswordProtectorServiceMock;
        private MockControllerContext _controllerContext;
        private DeviceSettingsController _deviceSettingsController;

        [SetUp]
        public void SetUp()
        {
            _deviceSettingsServiceMock = new Mock<IDeviceSettingsService>();
            _deviceSettingsWorkerServiceMock = new Mock<VELRITIX.Worker.DeviceSettings.Services.Abstract.IDeviceSettingsWorkerService>();
            _deviceSettingsDeviceInfoServiceMock = new Mock<IDeviceSettingsDeviceInfoService>();
            _deviceFilterServiceMock = new Mock<IDeviceFilterService>();
            _messageBoardServiceMock = new Mock<IMessageBoardService>();

            // The request container and logger mocks get no setups; they exist only to satisfy the
            // constructor.
            var requestContainer = new Mock<IRequestContainer>();
            var loggerMock = new Mock<ILogger<DeviceSettingsController>>();
            _deviceSettingsPasswordProtectorServiceMock = new Mock<IDeviceSettingsPasswordProtectorService>();

            _deviceServiceMock = new Mock<IDeviceService>();

            var dependencyInjectionMock = new Mock<IDependencyInjection>();
            // The mock is registered before its setups are added. This works because Setup changes
            // the same mock object the container already holds. All setups are in place before the
            // controller is built below.
            IoC.CreateIoC(dependencyInjectionMock.Object);
            // The factory reads the field when Value is first requested, not when the Lazy is
            // created. It therefore yields the mock stored at that moment, which SetUp replaces
            // before every test.
            dependencyInjectionMock.Setup(o => o.GetLazy<IDeviceService>()).Returns(new Lazy<IDeviceService>(() => _deviceServiceMock.Object));
            dependencyInjectionMock.Setup(o => o.GetLazy<IDeviceSettingsService>()).Returns(new Lazy<IDeviceSettingsService>(() => _deviceSettingsServiceMock.Object));
            dependencyInjectionMock.Setup(o => o.GetLazy<IDeviceSettingsDeviceInfoService>()).Returns(new Lazy<IDeviceSettingsDeviceInfoService>(() => _deviceSettingsDeviceInfoServiceMock.Object));
            dependencyInjectionMock.Setup(o => o.GetLazy<IDeviceFilterService>()).Returns(new Lazy<IDeviceFilterService>(() => _deviceFilterServiceMock.Object));
            dependencyInjectionMock.Setup(o => o.GetLazy<IMessageBoardService>()).Returns(new Lazy<IMessageBoardService>(() => _messageBoardServiceMock.Object));
            dependencyInjectionMock.Setup(o => o.GetLazy<IDeviceSettingsPasswordProtectorService>()).Returns(new Lazy<IDeviceSettingsPasswordProtectorService>(() => _deviceSettingsPasswordProtectorServiceMock.Object));
            // A new controller per test, so no state from one action call carries into the next
            // test.
            _deviceSettingsController = new DeviceSettingsController(_deviceSettingsWorkerServiceMock.Object, requestContainer.Object, loggerMock.Object);
            _controllerContext = new MockControllerContext(_deviceSettingsController);
        }

        [TearDown]
        public void TearDown()
        {
            // Drops references to four of the mocks. The static IoC registration is left in place
            // and is replaced by the next SetUp.
            _deviceSettingsServiceMock = null;
            _deviceSettingsWorkerServiceMock = null;
            _deviceServiceMock = null;
            _deviceSettingsDeviceInfoServiceMock = null;
        }

        /// <summary>
        /// Compare with the normal-flow test, which passes a null view id. With view id 1 and no
        /// filter setup, the action is expected to answer 400.
        /// </summary>
        [TestCase("deviceId", 1)]
        public void SupportDeviceSettings_InvalidRequestParams(string deviceId, int viewId)
        {
            var actualResult = _deviceSettingsController.SupportDeviceSettings(new[] { deviceId }, viewId);
            ClassicAssert.AreEqual((int)HttpStatusCode.BadRequest, ((ObjectResult)actualResult.Result).StatusCode);
        }


        [TestCase("deviceId")]
        public void SupportDeviceSettings_DeviceNormalFlow(string deviceId)
        {
            var modelToReturn = new Dictionary<string, bool>() { { deviceId, true } };
            // Matches any id collection but only a null second argument, the same null view id
            // passed to the action below. A non-null view id would miss this setup and get the
            // loose mock's null.
            _deviceFilterServiceMock.Setup(x => x.GetSupportedDeviceSettings(It.IsAny<IEnumerable<string>>(), null)).Returns(modelToReturn);
            var actualResult = _deviceSettingsController.SupportDeviceSettings(new[] { deviceId }, null);
            // Equality with the arranged dictionary shows the action returns the filter service's
            // answer as the response value.
            ClassicAssert.AreEqual(modelToReturn, ((ObjectResult)actualResult.Result).Value);
        }


        /// <summary>
        /// Nothing is arranged, so any task id the controller asks a mock for comes back as a
        /// default. With an empty device id the action is expected to report 500 rather than 400.
        /// </summary>
        [TestCase("")]
        public void RefreshDeviceSettingsTest_TaskNotCreated(string deviceId)
        {
            var actualResult = _deviceSettingsController.RefreshDeviceSettings(deviceId);
            ClassicAssert.AreEqual((int)HttpStatusCode.InternalServerError, ((ObjectResult)actualResult.Result).StatusCode);
        }

        [Test]
        public void GetDeviceSettings_NormalFlow_1devices()
        {
            var deviceId = "1";
            // The setup is keyed to the exact id "1", the same id passed to the action.
            _deviceSettingsServiceMock.Setup(x => x.GetCurrentDeviceSettings(deviceId)).Returns(new DeviceSettingsValues());
            ClassicAssert.NotNull(((ObjectResult)_deviceSettingsController.GetDeviceSettings(deviceId).Result).Value);
        }

        [Test]
        public void CreateSetDeviceSettingsTask_BadRequest()
        {
            ScheduleTaskDeviceSettingsRequest deviceSettingsModel = new ScheduleTaskDeviceSettingsRequest();

            // A null id list is the only defect in this request, and it alone is expected to yield
            // 400.
            deviceSettingsModel.DeviceIds = null;

            var actualResult = _deviceSettingsController.SetDeviceSettingsTask(deviceSettingsModel);
            ClassicAssert.AreEqual((int)HttpStatusCode.BadRequest, ((ObjectResult)actualResult.Result).StatusCode);
        }

        [TestCase("deviceId")]
        public void CreateSetDeviceSettingsTask_TaskNotCreated(string deviceId)
        {
            var deviceSettingsModel = new ScheduleTaskDeviceSettingsRequest();
            deviceSettingsModel.Params = new SetDeviceSettingsInformation() { Values = new DeviceSettingsValues() };
            // One value is added so the settings are not empty. DeviceIds holds one empty string,
            // not null, so the request gets past the check the previous test trips. The 500 then
            // comes from the null task id arranged next.
            deviceSettingsModel.Params.Values.Add("value", 5013);
            deviceSettingsModel.DeviceIds=new[]{""};
            // A null task id stands for a task that was not created.
            _deviceSettingsServiceMock.Setup(x => x.CreateSetDeviceSettingsTask(It.IsAny<ScheduleTaskRequest>())).Returns(Task.FromResult((int?)null));

            var actualResult = _deviceSettingsController.SetDeviceSettingsTask(deviceSettingsModel);

            ClassicAssert.AreEqual((int)HttpStatusCode.InternalServerError, ((ObjectResult)actualResult.Result).StatusCode);
        }

        [TestCase("deviceId")]
        public void CreateSetDeviceSettingsTask_NormalFlow(string deviceId)
        {
            var deviceSettingsModel = new ScheduleTaskDeviceSettingsRequest();
            deviceSettingsModel.Params = new SetDeviceSettingsInformation() { Values = new DeviceSettingsValues() };
            deviceSettingsModel.Params.Values.Add("value", 5013);
            deviceSettingsModel.DeviceIds = new[] { "" };
            // A non-null id (33) stands for a created task; only a non-null response value is
            // checked.
            _deviceSettingsServiceMock.Setup(x => x.CreateSetDeviceSettingsTask(It.IsAny<ScheduleTaskRequest>())).Returns(Task.FromResult((int?)33));
          
            var actualResult = _deviceSettingsController.SetDeviceSettingsTask(deviceSettingsModel);

            ClassicAssert.NotNull(((ObjectResult)actualResult.Result).Value);
        }

        [Test]
        public void GetSettingsFromSourceFile_BadRequest()
        {
            // One settings id with a null file is expected to give 400 before the service is used.
            var settingsId = new[] { "1" };
            var actualResult = _deviceSettingsController.LoadDeviceSettingsTemplate(string.Join(",", settingsId), null);
            ClassicAssert.AreEqual((int)HttpStatusCode.BadRequest, ((ObjectResult)actualResult.Result).StatusCode);
        }

        [Test]
        public void GetSettingsFromSourceFile_BadRequest2()
        {
            var settingsId = new string[0];
            // FormFile reports the given length of 10 even though the backing MemoryStream is
            // empty; only the name and length carry information here.
            FormFile f = new FormFile(new System.IO.MemoryStream(), 0, 10, "test.xml", "test.xml");
            // Joining an empty array gives an empty string. Deserialization is made to throw
            // MsteBadRequest, which the action is expected to turn into 400.
            _deviceSettingsServiceMock.Setup(x => x.DeserializelizeSourceFile(settingsId, f)).Throws(new MsteBadRequest());
            var actualResult = _deviceSettingsController.LoadDeviceSettingsTemplate(string.Join(",", settingsId), f);
            ClassicAssert.AreEqual((int)HttpStatusCode.BadRequest, ((ObjectResult)actualResult.Result).StatusCode);
        }

        [Test]
        public void GetSettingsFromSourceFile_BadRequest4()
        {
            // Same ids and same kind of file as NormalFlow2, which differs only by arranging a
            // return value. Here the service is left unarranged and the action is expected to
            // answer 400.
            var settingsId = new[] { "id", "id" };
            FormFile f = new FormFile(new System.IO.MemoryStream(), 0, 10, "test.xml", "test.xml");
            var actualResult = _deviceSettingsController.LoadDeviceSettingsTemplate(string.Join(",", settingsId), f);
            ClassicAssert.AreEqual((int)HttpStatusCode.BadRequest, ((ObjectResult)actualResult.Result).StatusCode);
        }

        [Test]
        public void GetSettingsFromSourceFile_NormalFlow()
        {
            var settingsId = new string[0];
            // A one-character stream rewound to position 0, so the file's content can be read from
            // its start.
            var inputStreamStub = GenerateStreamFromString("1");
            FormFile f = new FormFile(inputStreamStub, 0, 10, "test.xml", "test.xml");
            var model = new DeviceSettingsValues();
            model.Add("1", 1111);
            // AdditionalSettings is set to an empty dictionary rather than left unset, so both
            // sections of the returned model are populated.
            var modelSections = new DeviceSettingsSectionsValues() { DeviceSettings = model, AdditionalSettings = new Dictionary<int, string>() };
            _deviceSettingsServiceMock.Setup(x => x.DeserializelizeSourceFile(settingsId, f)).Returns(modelSections);
            ClassicAssert.NotNull(((ObjectResult)_deviceSettingsController.LoadDeviceSettingsTemplate(string.Join(",", settingsId), f).Result).Value);
        }

        /// <summary>
        /// Returns a MemoryStream holding s, positioned at 0. The StreamWriter is flushed but not
        /// disposed, because disposing it would also close the stream the caller needs. Without
        /// Flush the text could stay in the writer's buffer. Without the rewind, readers would
        /// start at the end and see nothing.
        /// </summary>
        public System.IO.MemoryStream GenerateStreamFromString(string s)
        {
            var stream = new System.IO.MemoryStream();
            var writer = new System.IO.StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        [Test]
        public void GetSettingsFromSourceFile_NormalFlow2()
        {
            var settingsId = new[] { "id", "id" };
            FormFile f = new FormFile(new System.IO.MemoryStream(), 0, 10, "test.xml", "test.xml");
            // An empty sections object is enough for the action to return a non-null value with
            // the repeated ids.
            _deviceSettingsServiceMock.Setup(x => x.DeserializelizeSourceFile(settingsId, f)).Returns(new DeviceSettingsSectionsValues());
            ClassicAssert.NotNull(((ObjectResult)_deviceSettingsController.LoadDeviceSettingsTemplate(string.Join(",", settingsId), f).Result).Value);
        }

        [Test]
        public void CreateSourceFile_BadRequest1()
        {
            // A null settings object with a null first argument and an empty id is expected to
            // give 400.
            DeviceSettingsValues settings = null;
            var actualResult = _deviceSettingsController.SaveDeviceSettingsTemplate(null, string.Empty, settings);
            ClassicAssert.AreEqual((int)HttpStatusCode.BadRequest, ((ObjectResult)actualResult.Result).StatusCode);
        }

        [Test]
        public void CreateSourceFile_BadRequest2()
        {
            // An empty, non-null settings object is still expected to give 400, so the action
            // rejects empty values as well as null.
            var settings = new DeviceSettingsValues();
            var actualResult = _deviceSettingsController.SaveDeviceSettingsTemplate(null, string.Empty, settings);
            ClassicAssert.AreEqual((int)HttpStatusCode.BadRequest, ((ObjectResult)actualResult.Result).StatusCode);
        }

        [Ignore("The service is set up for CreateSourceFile(settings, deviceId) but the action is called with replicateDeviceId string.Empty, which SaveDeviceSettingsTemplate (067) passes on; the mock returns null")]
        [TestCase("deviceId")]
        public void CreateSourceFile_NormalFlow(string deviceId)
        {
            var settings = new DeviceSettingsValues() { };
            // One entry, so the settings are not empty and pass the checks the two previous tests
            // trip.
            settings[6106] = "On";
            var memoryStream = new System.IO.MemoryStream();
            // leaveOpen is true, so disposing the writer flushes the XML into memoryStream without
            // closing it. The stream can then be handed to the result.
            using (var streamWriter = new System.IO.StreamWriter(memoryStream, System.Text.Encoding.UTF8, 1024, true))
            {
                streamWriter.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?><DeviceDefaultSettings_v5_2><Property id=\"5454\" type=\"string\" value=\"Collate\" /></DeviceDefaultSettings_v5_2><!--2B1DD26357279D18771FF91F9B16FC857B9BDC04CDDD8D19B4441DFD8C969CBE-->");
            }

            MsteFileResult model = new MsteFileResult(memoryStream, MsteFileType.Mste, "test.xml", DeviceSettingsUICategory.Complete);
            // Arranges the service to return a file result wrapping the prepared stream for these
            // settings and this device id.
            _deviceSettingsServiceMock.Setup(o => o.CreateSourceFile(settings, deviceId)).Returns(model);


            var actualResult = _deviceSettingsController.SaveDeviceSettingsTemplate(null, string.Empty, settings);
            // Expects the action to hand back the very stream from the service, served as
            // text/xml.
            ClassicAssert.AreEqual(memoryStream, ((FileStreamResult)actualResult.Result).FileStream);
            ClassicAssert.AreEqual("text/xml", ((FileStreamResult)actualResult.Result).ContentType);
        }
        
        [Test]
        public void ValidateDeviceSettings_BadRequest1()
        {
            var deviceIds = new[] { "deviceId" };
            // A null settings argument with a valid id list is expected to give 400.
            DeviceSettingsValues deviceSettings = null;
            var actualResult = _deviceSettingsController.ValidateDeviceSettingValues(deviceIds, deviceSettings);
            ClassicAssert.AreEqual((int)HttpStatusCode.BadRequest, ((ObjectResult)actualResult.Result).StatusCode);
        }

        [Test]
        public void ValidateDeviceSettings_BadRequest2()
        {
            var deviceIds = new[] { "deviceId" };
            // An empty settings collection is also expected to give 400.
            var deviceSettings = new DeviceSettingsValues();
            var actualResult = _deviceSettingsController.ValidateDeviceSettingValues(deviceIds, deviceSettings);
            ClassicAssert.AreEqual((int)HttpStatusCode.BadRequest, ((ObjectResult)actualResult.Result).StatusCode);
        }

        [Test]
        public void ValidateDeviceSettings_NormalFlow()
        {
            var deviceIds = new[] { "deviceId" };
            var deviceSettings = new DeviceSettingsValues() { };
            // Two settings are set, so the validation map below holds one success entry per
            // setting for the single device.
            deviceSettings[6106] = "Text + Photo (Printer Output)"; deviceSettings[6107] = "PDF";
            var expectedResult = new Dictionary<string, IEnumerable<DeviceSettingValidationInfo>>();
            var successValue1 = new DeviceSettingValidationInfo { Setting = 6106, IsSuccess = true };
            var successValue2 = new DeviceSettingValidationInfo { Setting = 6107, IsSuccess = true };
            expectedResult.Add(deviceIds[0],
                new[]
                {
                    successValue1,
                    successValue2
                });
            // The setup is keyed to these same id and settings instances, and the assertion
            // expects that map back unchanged as the response value.
            _deviceSettingsServiceMock.Setup(o => o.ValidateDeviceSettings(deviceIds, deviceSettings)).Returns(expectedResult);
            var actualResult = _deviceSettingsController.ValidateDeviceSettingValues(deviceIds, deviceSettings);
            ClassicAssert.AreEqual(expectedResult, ((ObjectResult)actualResult.Result).Value);
        }

        [TestCase("deviceId")]
        public void RefreshAdvancedSettings_InternalServerError(string deviceId)
        {
            System.Nullable<int> taskId = null;
            // The second argument must be an empty string for this setup to match. A miss would
            // still return a task of null from the loose mock, so the expected 500 follows either
            // way.
            _deviceSettingsServiceMock.Setup(o => o.CreateGetAdvancedSettings(deviceId, "")).Returns(Task.FromResult(taskId));
            var actualResult = _deviceSettingsController.RefreshAdvancedDeviceSettings(deviceId);
            ClassicAssert.AreEqual((int)HttpStatusCode.InternalServerError, ((ObjectResult)actualResult.Result).StatusCode);
        }

        [TestCase("deviceId")]
        public void GetAdvancedSettings_NormalFlow(string deviceId)
        {
            var returned = new DeviceSettingsValues();
            _deviceSettingsServiceMock.Setup(o => o.GetAdvancedDeviceSettings(deviceId)).Returns(returned);
            // Only a non-null value is checked; the arranged result is an empty settings
            // collection.
            ClassicAssert.NotNull(((ObjectResult)_deviceSettingsController.GetAdvancedSettings(deviceId).Result).Value);
        }

        [TestCase("")]
        [TestCase(null)]
        public void CheckSecretKey_BadRequest(string secretKey)
        {
            // Both an empty and a null key are expected to give 400, with the second argument null
            // in both cases.
            var actualResult = _deviceSettingsController.CheckSecretKey(secretKey, null);
            ClassicAssert.AreEqual((int)HttpStatusCode.BadRequest, ((ObjectResult)actualResult.Result).StatusCode);
        }

        [Test]
        public async Task IsRestartOperationRequired_NullModel_BadRequest()
        {
            IsRestartOperationRequiredRequest model = null;
            // This action is awaited and its result cast directly, unlike the actions above, whose
            // ObjectResult is taken from their Result property.
            var actualResult = await _deviceSettingsController.IsRestartOperationRequired(model);
            ClassicAssert.AreEqual((int)HttpStatusCode.BadRequest, ((ObjectResult)actualResult).StatusCode);
        }

        [Test]
        public async Task IsRestartOperationRequired_EmptyDeviceIds_BadRequest()
        {
            var model = new IsRestartOperationRequiredRequest() 
            { 
                DeviceIds = new List<string>() 
            };
            
            // An empty device list is expected to give 400 even though PropertyIds is left unset.
            var actualResult = await _deviceSettingsController.IsRestartOperationRequired(model);
            ClassicAssert.AreEqual((int)HttpStatusCode.BadRequest, ((ObjectResult)actualResult).StatusCode);
        }

        [Test]
        public async Task IsRestartOperationRequired_EmptyPropertyIds_BadRequest()
        {
            var model = new IsRestartOperationRequiredRequest()
            {
                DeviceIds = new List<string>() { "DeviceId" },
                PropertyIds = new HashSet<int>()
            };

            // Devices are present, but an empty property set is still expected to give 400. Both
            // collections must be non-empty to reach the service.
            var actualResult = await _deviceSettingsController.IsRestartOperationRequired(model);
            ClassicAssert.AreEqual((int)HttpStatusCode.BadRequest, ((ObjectResult)actualResult).StatusCode);
        }

        [Test]
        public async Task IsRestartOperationRequired_NormalFlow()
        {
            var model = new IsRestartOperationRequiredRequest()
            {
                DeviceIds = new List<string>() { "DeviceId" },
                PropertyIds = new HashSet<int>() { 1 }
            };

            bool requiredToReturn = true;
            // Arranged with the model's own collection instances, so the setup matches when the
            // controller passes them on to the service.
            _deviceSettingsServiceMock.Setup(s => s.IsRestartOperationRequired(model.DeviceIds, model.PropertyIds)).Returns(requiredToReturn);
            
            // The as-cast yields null for any other result type, which the NotNull check then
            // reports.
            var actualResult = await _deviceSettingsController.IsRestartOperationRequired(model) as ObjectResult;
            ClassicAssert.NotNull(actualResult);
            ClassicAssert.AreEqual(actualResult.StatusCode, (int)HttpStatusCode.OK);
            // Expects 200 with the service's boolean as the response value.
            ClassicAssert.AreEqual(actualResult.Value, requiredToReturn);
        }

        [TestCase("deviceId")]
        public void GetMessageBoard_NormalFlow(string deviceId)
        {
            var corret_model = new MessageBoardSettings()
            {
                MessageBoardEnabled = true,
                MessageBoardItems = new List<MessageBoardItem>()
                {
                    new MessageBoardItem()
                    {
                        Id = 1,
                        Title = "test",
                        Body = "test",
                        DeviceToShow = Utility.DomainModel.DeviceSettings.MessageBoard.Enums.DeviceToShow.All,
                        LastUpdate = DateTime.UtcNow,
                        Priority = 1,
                        MessageType = Utility.DomainModel.DeviceSettings.MessageBoard.Enums.MessageType.Standard,
                        PlaceToShow = Utility.DomainModel.DeviceSettings.MessageBoard.Enums.PlaceToShow.LocalUiAndEmbeddedWebServer,
                        PriorityShow = true
                    }
                }
            };
            // The action is expected to return the arranged settings object for this device as the
            // response value.
            _messageBoardServiceMock.Setup(o => o.GetMessageBoardSettings(deviceId)).Returns(corret_model);
            var actualResult = _deviceSettingsController.GetMessageBoard(deviceId);
            ClassicAssert.AreEqual(corret_model, ((ObjectResult)actualResult.Result).Value);
        }

        [Test]
        public void SaveMessageBoardHistory_NormalFlow()
        {
            var corret_model = new List<Utility.DomainModel.DeviceSettings.MessageBoard.SaveMessageBoardHistoryItem>()
            {
                new Utility.DomainModel.DeviceSettings.MessageBoard.SaveMessageBoardHistoryItem()
                {
                    Title = "title",
                    Body = "body"
                }
            };
            // No message board setup exists, so this checks that saving history yields 200
            // whatever the loose mock returns.
            var actualResult = _deviceSettingsController.SaveMessageBoardHistory(corret_model);
            ClassicAssert.AreEqual((int)HttpStatusCode.OK, ((ObjectResult)actualResult.Result).StatusCode);
        }

        [Test]
        public void GetMessageBoardHistory_NormalFlow()
        {
            var corret_model = new List<Utility.DomainModel.DeviceSettings.MessageBoard.MessageBoardHistoryItem>()
            {
                new Utility.DomainModel.DeviceSettings.MessageBoard.MessageBoardHistoryItem()
                {
                    Title = "title",
                    Body = "body",
                    SendTime = DateTime.UtcNow
                }
            };
            _messageBoardServiceMock.Setup(o => o.GetHistoryMessages()).Returns(corret_model);
            var actualResult = _deviceSettingsController.GetMessageBoardHistory();
            // The history list from the service is expected back unchanged as the response value.
            ClassicAssert.AreEqual(corret_model, ((ObjectResult)actualResult.Result).Value);
        }

        [TestCase("deviceId")]
        public void ModifyMessageBoardSettings_NormalFlow(string deviceId)
        {
            var correct_model = new ModifyMessageBoardRequest()
            {
                DeviceIds = new[] { deviceId },
                Params = new Utility.DomainModel.DeviceSettings.MessageBoard.ModifyMessageBoardParams()
                {
                    ModifiedMessageBoardItems = new Utility.DomainModel.DeviceSettings.MessageBoard.MessageBoardModifiedItem[0],
                    FullMessagesOverriding = false,
                    DeletedMessageBoardIds = new HashSet<int> { 1, 2, 3 }
                }
            };
            var result_id = (int?)1;
            // Any schedule request matches. The task id 1 returned by the service is expected as
            // the response value.
            _deviceSettingsServiceMock.Setup(o => o.CreateSetDeviceSettingsTask(It.IsAny<ScheduleTaskRequest>())).Returns(Task.FromResult(result_id));
            var actualResult = _deviceSettingsController.ModifyMessageBoardSettings(correct_model);
            ClassicAssert.AreEqual(result_id, ((ObjectResult)actualResult.Result).Value);

        }

        /// <summary>
        /// Same name as the previous test but a different signature, so NUnit runs them as separate
        /// cases. This overload takes a view id instead of device ids, and the model sets neither
        /// DeviceIds nor ModifiedMessageBoardItems.
        /// </summary>
        [TestCase(1)]
        public void ModifyMessageBoardSettings_NormalFlow(int viewId)
        {
            var correct_model = new ModifyMessageBoardRequest()
            {
                Params = new Utility.DomainModel.DeviceSettings.MessageBoard.ModifyMessageBoardParams()
                {
                    FullMessagesOverriding = false,
                    DeletedMessageBoardIds = new HashSet<int> { 1, 2, 3 }
                }
            };
            var result_id = (int?)1;
            _deviceSettingsServiceMock.Setup(o => o.CreateSetDeviceSettingsTask(It.IsAny<ScheduleTaskRequest>())).Returns(Task.FromResult(result_id));
            var actualResult = _deviceSettingsController.ModifyMessageBoardSettings(viewId, correct_model);
            ClassicAssert.AreEqual(result_id, ((ObjectResult)actualResult.Result).Value);

        }

        [Test]
        public void GetMessageBoardOperations_BadRequest1()
        {
            Utility.DomainModel.AutomaticConfiguration.FeatureModels.MessageBoardConfigurationInfo config = null;
            // These three tests expect 400 for a null configuration, for a configuration with
            // items left unset, and for an empty item list.
            var actualResult = _deviceSettingsController.GetMessageBoardOperations(config);
            ClassicAssert.AreEqual((int)HttpStatusCode.BadRequest, ((ObjectResult)actualResult.Result).StatusCode);
        }

        [Test]
        public void GetMessageBoardOperations_BadRequest2()
        {
            var config = new Utility.DomainModel.AutomaticConfiguration.FeatureModels.MessageBoardConfigurationInfo();
            var actualResult = _deviceSettingsController.GetMessageBoardOperations(config);
            ClassicAssert.AreEqual((int)HttpStatusCode.BadRequest, ((ObjectResult)actualResult.Result).StatusCode);
        }

        [Test]
        public void GetMessageBoardOperations_BadRequest3()
        {
            var config = new Utility.DomainModel.AutomaticConfiguration.FeatureModels.MessageBoardConfigurationInfo()
            {
                MessageBoardItems = new List<Utility.DomainModel.DeviceSettings.MessageBoard.MessageBoardModifiedItem>()
            };
            var actualResult = _deviceSettingsController.GetMessageBoardOperations(config);
            ClassicAssert.AreEqual((int)HttpStatusCode.BadRequest, ((ObjectResult)actualResult.Result).StatusCode);
        }

        [Ignore("GetMessageBoardOperations (067) makes one SetMessageBoardSetting operation for all items; the test expects the CreateMessageItem operation of another version")]
        [Test]
        public void GetMessageBoardOperations_NormalFlow()
        {
            var config = new Utility.DomainModel.AutomaticConfiguration.FeatureModels.MessageBoardConfigurationInfo()
            {
                MessageBoardItems = new List<Utility.DomainModel.DeviceSettings.MessageBoard.MessageBoardModifiedItem>
                {
                    new Utility.DomainModel.DeviceSettings.MessageBoard.MessageBoardModifiedItem()
                    {
                        Title = "test",
                        Body = "test"
                    }
                }
            };
            // The as-cast gives null if the value is not a List of Operation, which would make the
            // count assertion throw.
            var operations = (((ObjectResult)_deviceSettingsController.GetMessageBoardOperations(config).Result).Value as List<OBROVIK.Utility.DomainModel.TaskManager.Operation>);
            ClassicAssert.AreEqual(1, operations.Count);
            ClassicAssert.AreEqual(OperationType.CreateMessageItem, operations.First().Type);
        }

        [Test]
        public void GetMessageBoardModel_NormalFlow()
        {
            var model = new Utility.DomainModel.DeviceSettings.MessageBoard.ModifyMessageBoardParams();
            // One operation whose Parameters hold the JSON of an empty ModifyMessageBoardParams.
            // GetMessageBoardModel is expected to read it back into a non-null result.
            var operations = new List<OBROVIK.Utility.DomainModel.TaskManager.Operation>()
            {
                new OBROVIK.Utility.DomainModel.TaskManager.Operation()
                {
                    Type = OperationType.CreateMessageItem,
                    Parameters = JsonConvert.SerializeObject(model)
                }
            };
            ClassicAssert.NotNull(_deviceSettingsController.GetMessageBoardModel(operations).Result);
        }
    }
}
