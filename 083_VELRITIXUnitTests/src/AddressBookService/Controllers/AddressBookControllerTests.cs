/*
 * NUnit tests that call AddressBookController methods directly, with Moq mocks for its request
 * container, logger, worker service and address book service. SetUp builds fresh mocks and a fresh
 * controller before every test, so stubs never carry over between tests. Each test either stubs
 * one address book service call and checks that the controller wraps the stubbed value in an
 * OkObjectResult or FileStreamResult, or passes null, empty or non-positive input and checks for a
 * 400 BadRequestObjectResult. Async actions are run to completion by blocking on Task.Result
 * inside synchronous test methods.
 */
using Moq;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using System.IO;
using System.Text;
using System.Collections.Generic;
using OBROVIK.Utility.Ioc;
using VELRITIX.Service.AddressBook.Controllers;
using VELRITIX.Service.AddressBook.Services;
using VELRITIX.Utility.DomainModel.AddressBook.Enums;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Worker.AddressBook.Services;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Communication.Helpers;
using Microsoft.Extensions.Logging;

namespace VELRITIX.UnitTests.AddressBookService.Controllers
{
    /// <summary>
    /// NUnit runs SetUp before each test and TearDown after it, so the fields below are rebuilt for
    /// every test case, including each TestCase row.
    /// </summary>
    [TestFixture]

    public class AddressBookControllerTests
    {
        private Mock<ILogger<AddressBookController>> _mockAddressBookLogger;
        /// <summary>
        /// No test configures this mock, so any member the controller calls on it returns Moq's
        /// default value.
        /// </summary>
        private Mock<IRequestContainer> _mockRequestContainer;
        private Mock<IAddressBookService> _mockAddressBookService;
        /// <summary>
        /// The worker service is passed to the controller, but none of these tests stub or verify
        /// anything on it.
        /// </summary>
        private Mock<IAddressBookWorkerService> _mockAddressBookWorkerService;
        /// <summary>
        /// Holds the AddressBookController under test, despite the field name.
        /// </summary>
        private AddressBookController _emailController;
        private MockControllerContext _mockControllerContext;
        [SetUp]
        public void SetUp()
        {
            _mockAddressBookService = new Mock<IAddressBookService>();
            _mockAddressBookWorkerService = new Mock<IAddressBookWorkerService>();
            _mockAddressBookLogger = new Mock<ILogger<AddressBookController>>();
            _mockRequestContainer = new Mock<IRequestContainer>();
            // Initializes the static IoC container with a mocked IDependencyInjection before the
            // controller is constructed. Because the mock has no setups, any resolution made
            // through it returns Moq defaults.
            IoC.CreateIoC(new Mock<IDependencyInjection>().Object);
            // The constructor takes its arguments in this order: request container, logger, worker
            // service, address book service.
            _emailController = new AddressBookController(_mockRequestContainer.Object,_mockAddressBookLogger.Object, _mockAddressBookWorkerService.Object, _mockAddressBookService.Object);
            _mockControllerContext = new MockControllerContext(_emailController);


        }
        /// <summary>
        /// Only three fields are cleared here; the rest are overwritten by the next SetUp anyway.
        /// </summary>
        [TearDown]
        public void TearDown()
        {
            _mockAddressBookService = null;
            _mockAddressBookLogger = null;
            _emailController = null;
        }

        [Test]
        public void GetAddressBookResult_OnDefault()
        {
            // A non-empty id, which the controller accepts; the empty-id case is covered by the
            // next test.
            const string TaskId = "test";

            var addressBookResult = new AddressBook()
            {
                Contacts = new PersonalAddressValue[]
                { new PersonalAddressValue { DisplayName = "test",Id =1}
                },
                Groups= new GroupAddressValue[]
                {
                    new GroupAddressValue { DisplayName="test", Id = 1}
                },
                Keys = new OneTouchKeyValue[]
                {
                    new OneTouchKeyValue { DisplayName = "test",Id=1}
                }
            };
            // The setup matches only the argument "test"; any other id would make the mock return
            // null.
            _mockAddressBookService.Setup(x => x.GetAddressBookResult(TaskId)).Returns(addressBookResult);

            var actionResult = _emailController.GetAddressBookResult(TaskId);
            ClassicAssert.NotNull(actionResult);

            var okObjectResult = actionResult as OkObjectResult;
            ClassicAssert.NotNull(okObjectResult);

            // The controller is expected to pass the stubbed AddressBook instance through
            // unchanged as the OK value.
            ClassicAssert.AreEqual(okObjectResult.Value, addressBookResult);

        }

        [Test]
        public void GetAddressBookResult_OnInvalidTaskId()
        {
            // No service setup is made here, so the 400 must come from the controller's own check
            // on the empty id.
            const string TaskId = "";

            var actionResult = _emailController.GetAddressBookResult(TaskId);
            ClassicAssert.NotNull(actionResult);

            var badRequestResult = actionResult as BadRequestObjectResult;
            ClassicAssert.NotNull(badRequestResult);

            ClassicAssert.AreEqual(badRequestResult.StatusCode, StatusCodes.Status400BadRequest);

        }

        [Test]
        [TestCase(null)]
        [TestCase("")]
        public void ExportAddressBookKeys_OnInvalidDeviceIds(string deviceId)
        {
            // Runs once with null and once with an empty string; the second argument is null in
            // both runs. Result blocks until the async action finishes.
            var actionResult = _emailController.ExportAddressBookKeys(deviceId, null).Result;
            ClassicAssert.NotNull(actionResult);

            var badRequestResult = actionResult as BadRequestObjectResult;
            ClassicAssert.NotNull(badRequestResult);

            ClassicAssert.AreEqual(badRequestResult.StatusCode, StatusCodes.Status400BadRequest);

        }

        [Test]
        public void ExportAddressBookResult_OnDefault()
        {
            // A positive id; the values 0 and -1 are expected to be rejected, as tested further
            // down.
            const int TaskId = 1;
            // The same MemoryStream instance is returned by the mock and used in the expected
            // result, so the stream comparison below is an identity check.
            var fileStream = new MemoryStream(Encoding.UTF8.GetBytes("test"));
            // This expected result is never returned by any mock; it only supplies the content
            // type, download name and stream to compare against.
            var fileResult = new FileStreamResult(fileStream, Microsoft.Net.Http.Headers.MediaTypeHeaderValue.Parse("text/csv"))
            {
                FileDownloadName = "AddressBookExport.csv",
            };

            // The explicit Stream type argument makes the task a Task<Stream>, matching the
            // service signature, rather than a Task<MemoryStream>.
            _mockAddressBookService.Setup(x => x.ExportAddressBook(TaskId)).Returns(Task.FromResult<Stream>(fileStream));

            var actionResult = _emailController.ExportAddressBook(TaskId).Result;
            ClassicAssert.NotNull(actionResult);

            var fileResultm = actionResult as FileStreamResult;
            ClassicAssert.NotNull(fileResultm);

            ClassicAssert.AreEqual(fileResultm.ContentType, fileResult.ContentType);
            ClassicAssert.AreEqual(fileResultm.FileDownloadName, fileResult.FileDownloadName);
            // Passes only if the controller streams the exact object the service returned.
            ClassicAssert.AreEqual(fileResultm.FileStream, fileResult.FileStream);

        }

        [Test]
        [TestCase(null)]
        [TestCase("")]
        public void SubmitAddressBook_OnInvalidDeviceId(string deviceId)
        {
            // Both the device id and the data are invalid here. The expected message is the one
            // about submitting data, which is the same message expected in the next test, where
            // only the data is null.
            var actionResult = _emailController.Submit(deviceId, null).Result;
            ClassicAssert.NotNull(actionResult);

            var badRequestResult = actionResult as BadRequestObjectResult;
            ClassicAssert.NotNull(badRequestResult);

            ClassicAssert.AreEqual(badRequestResult.StatusCode, StatusCodes.Status400BadRequest);
            ClassicAssert.AreEqual(badRequestResult.Value, "Address book submitting data cannot be null or empty");

        }

        [Test]
        public void SubmitAddressBook_OnInvalidAddressBookSubmittingData()
        {
            // A valid device id, so the null data is the only invalid input in this test.
            const string DeviceId = "testDevice";

            var actionResult = _emailController.Submit(DeviceId, null).Result;
            ClassicAssert.NotNull(actionResult);

            var badRequestResult = actionResult as BadRequestObjectResult;
            ClassicAssert.NotNull(badRequestResult);

            ClassicAssert.AreEqual(badRequestResult.StatusCode, StatusCodes.Status400BadRequest);
            ClassicAssert.AreEqual(badRequestResult.Value, "Address book submitting data cannot be null or empty");

        }

        [Test]
        [TestCase(0)]
        [TestCase(-1)]
        public void ExportAddressBookResult_OnInvalidTaskId(int taskId)
        {
            // Zero and negative ids are both expected to yield 400 without any service setup.
            var actionResult = _emailController.ExportAddressBook(taskId).Result;
            ClassicAssert.NotNull(actionResult);

            var badRequestResult = actionResult as BadRequestObjectResult;
            ClassicAssert.NotNull(badRequestResult);

            ClassicAssert.AreEqual(badRequestResult.StatusCode, StatusCodes.Status400BadRequest);
        }

        [Test]
        public void ImportContacts_OnDefault()
        {
            const string TableName = "tempTable";

            // An empty mapper and a table name are enough for a valid request. Moq matches this
            // argument with Equals, so passing the same instance to the controller satisfies the
            // setup.
            var importInfo = new ImportMappingInfo<PersonalAddressProperties>()
            {
                Mapper = new Dictionary<PersonalAddressProperties, int>(),
                TableName = TableName
            };

            // An empty list is still expected to come back as an OK result, not as an error.
            var personalAddressValues = new List<PersonalAddressValue>();

            _mockAddressBookService.Setup(x => x.ImportContacts(importInfo)).Returns(personalAddressValues);

            var actionResult = _emailController.ImportContacts(importInfo);
            ClassicAssert.NotNull(actionResult);

            var okObjectResult = actionResult as OkObjectResult;
            ClassicAssert.NotNull(okObjectResult);

            ClassicAssert.AreEqual(okObjectResult.Value, personalAddressValues);

        }

        [Test]
        public void ImportContacts_OnInvalidImportInfo()
        {
            // A null mapping info must produce 400 before the unstubbed service could return
            // anything.
            ImportMappingInfo<PersonalAddressProperties> importInfo = null;

            var actionResult = _emailController.ImportContacts(importInfo);
            ClassicAssert.NotNull(actionResult);

            var badRequestResult = actionResult as BadRequestObjectResult;
            ClassicAssert.NotNull(badRequestResult);

            ClassicAssert.AreEqual(badRequestResult.StatusCode, StatusCodes.Status400BadRequest);

        }

        [Test]
        public void ImportGroups_OnDefault()
        {
            const string TableName = "tempTable";

            // Same pattern as the contacts test, applied to group properties and values.
            var importInfo = new ImportMappingInfo<GroupAddressProperties>()
            {
                Mapper = new Dictionary<GroupAddressProperties, int>(),
                TableName = TableName
            };

            var groupAddressValues = new List<GroupAddressValue>();

            _mockAddressBookService.Setup(x => x.ImportGroups(importInfo)).Returns(groupAddressValues);

            var actionResult = _emailController.ImportGroups(importInfo);
            ClassicAssert.NotNull(actionResult);

            var okObjectResult = actionResult as OkObjectResult;
            ClassicAssert.NotNull(okObjectResult);

            ClassicAssert.AreEqual(okObjectResult.Value, groupAddressValues);

        }

        [Test]
        public void ImportGroups_OnInvalidImportInfo()
        {

            // A null group mapping info must be rejected with 400.
            ImportMappingInfo<GroupAddressProperties> importInfo = null;

            var actionResult = _emailController.ImportGroups(importInfo);
            ClassicAssert.NotNull(actionResult);

            var badRequestResult = actionResult as BadRequestObjectResult;
            ClassicAssert.NotNull(badRequestResult);

            ClassicAssert.AreEqual(badRequestResult.StatusCode, StatusCodes.Status400BadRequest);

        }

        [Test]
        public void ImportKeys_OnDefault()
        {
            const string TableName = "tempTable";

            // Same pattern, applied to one-touch key properties.
            var importInfo = new ImportMappingInfo<OneTouchKeyProperties>()
            {
                Mapper = new Dictionary<OneTouchKeyProperties, int>(),
                TableName = TableName
            };

            var oneTouchKeyValues = new List<OneTouchKeyValue>();

            _mockAddressBookService.Setup(x => x.ImportKeys(importInfo)).Returns(oneTouchKeyValues);

            var actionResult = _emailController.ImportKeys(importInfo);
            ClassicAssert.NotNull(actionResult);

            var okObjectResult = actionResult as OkObjectResult;
            ClassicAssert.NotNull(okObjectResult);

            ClassicAssert.AreEqual(okObjectResult.Value, oneTouchKeyValues);

        }

        [Test]
        public void ImportKeys_OnInvalidImportInfo()
        {
            // A null key mapping info must be rejected with 400.
            ImportMappingInfo<OneTouchKeyProperties> importInfo = null;

            var actionResult = _emailController.ImportKeys(importInfo);
            ClassicAssert.NotNull(actionResult);

            var badRequestResult = actionResult as BadRequestObjectResult;
            ClassicAssert.NotNull(badRequestResult);

            ClassicAssert.AreEqual(badRequestResult.StatusCode, StatusCodes.Status400BadRequest);

        }

        [Test]
        public void GetOperations_OnDefault()
        {

            // One contact, one group and one key, each with Id 1, so the serialized JSON is not
            // empty.
            var addressBook = new AddressBook()
            {
                Contacts = new PersonalAddressValue[]
                { new PersonalAddressValue { DisplayName = "test",Id =1},
                },
                Groups = new GroupAddressValue[]
                {
                    new GroupAddressValue { DisplayName="test", Id = 1}
                },
                Keys = new OneTouchKeyValue[]
                {
                    new OneTouchKeyValue { DisplayName = "test",Id=1}
                }
            };
            // Serialized below to build the expected operation Parameters string.
            var info = new AddressBookConfigurationInfo
            {
                AddressBook = addressBook,
                MergingOptions = MergingOptions.Overwrite
            };
            var operations = new[]
            {
                new Operation
                {
                    // The controller's returned operation must carry this type.
                    Type = OperationType.AddressBookImport,
                    Parameters = JsonHelpers.Serialize(info)
                }
            };
            // A separate object with the same contents as info. It is what the controller
            // receives, and the setup below is keyed to this instance.
            var operationResult = new AddressBookConfigurationInfo
            {
                AddressBook = addressBook,
                MergingOptions = MergingOptions.Overwrite
            };

            // The stubbed service returns the JSON of info, so the controller's operation
            // Parameters are expected to equal this exact string.
            _mockAddressBookService.Setup(x => x.GetAutomaticConfigurationAddressBookInfo(operationResult)).Returns(JsonHelpers.Serialize(info));

            var actionResult = _emailController.GetOperations(operationResult);
            ClassicAssert.NotNull(actionResult);

            var okObjectResult = actionResult as OkObjectResult;
            ClassicAssert.NotNull(okObjectResult);

            // The OK value is read as a List<Operation>, and the loop compares its Parameters and
            // Type with the expected array index by index.
            var response = okObjectResult.Value as List<Operation>;
            for (int i = 0; i < response.Count; i++)
            {
                ClassicAssert.AreEqual(response[i].Parameters, operations[i].Parameters);
                ClassicAssert.AreEqual(response[i].Type, operations[i].Type);
            }
        }
    }
}
