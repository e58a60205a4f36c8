/*
 * Exercises the individual address book feature end to end on a real service container. The first
 * fixture builds its services through the feature's activator, which is loaded by reflection, with
 * a mocked task-manager client that records each scheduled request, a Firebird database created
 * once for the fixture, and the global IoC pointed at the new provider. Its tests cover scheduling
 * a read and an export, storing and returning what the worker read, template round trips, CSV
 * upload and import by column mapping, export/import round trips, and the data submitter over
 * mocked device controllers. The second fixture submits a department to a printer served over SOAP
 * by DeviceControllerTest and reads it back with a second controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using NUnit.Framework;
using OBROVIK.Manager.Task.Service;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using IAddressBookIndividualController = VELRITIX.AccessDevice.AddressBookIndividualController.IAddressBookIndividualController;
using VELRITIX.DataAccess.DbManager;
using VELRITIX.Service.AddressBookIndividual;
using VELRITIX.Service.AddressBookIndividual.Controllers;
using VELRITIX.Service.AddressBookIndividual.Services;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using VELRITIX.Worker.AddressBookIndividual.Services;
using Book = VELRITIX.Utility.DomainModel.AddressBookIndividual.AddressBookIndividual;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// One individual (departmental) address book job through the program's
    /// AddressBookIndividualController, AddressBookIndividualService and
    /// AddressBookIndividualWorkerService, registered by 059's activator: the read is scheduled at
    /// the task manager as the operation 088's worker switches on, and the task manager finds the
    /// service the worker is hosted under; the book the worker reads from 035's device controller
    /// is stored (in Firebird, in a database of this fixture's own) and comes back through the
    /// controller; an export is scheduled as the export the worker runs. Stand-ins: the task manager
    /// client (its requests are kept) and 035's device controller (reading a device needs a printer).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class AddressBookIndividualTest
    {
        /// <summary>
        /// Taken from TestDatabase and shared by both SetUp and the database creation, so the
        /// stored books and the services use the same settings.
        /// </summary>
        private static readonly DatabaseSettings Settings = TestDatabase.Settings;

        /// <summary>
        /// Static and set once per fixture run; every SetUp hands it to the services through
        /// AppSettings.
        /// </summary>
        private static string connectionString;

        /// <summary>
        /// Filled by the mocked ScheduleTask and cleared in every SetUp, so Single() in a test only
        /// sees that test's request.
        /// </summary>
        private readonly List<ScheduleTaskRequest> _scheduled = new List<ScheduleTaskRequest>();
        private ServiceProvider _provider;
        private AddressBookIndividualController _controller;

        /// <summary>
        /// The database is created once and shared by all tests of the fixture, so stored data
        /// survives between tests; the tests that read stored books use different device ids.
        /// </summary>
        [OneTimeSetUp]
        public void CreateDatabase()
        {
            connectionString = TestDatabase.Create("ndmdb_iab");
        }

        [SetUp]
        public void SetUp()
        {
            _scheduled.Clear();
            var taskManager = new Mock<ITaskManagerClient>();
            // Each scheduled request is recorded and answered with 50 plus the number recorded so
            // far, so the first task scheduled in a test gets id 51, which the controller returns
            // in its Ok result.
            taskManager.Setup(client => client.ScheduleTask(It.IsAny<ScheduleTaskRequest>()))
                .ReturnsAsync((ScheduleTaskRequest request) => { _scheduled.Add(request); return 50 + _scheduled.Count; });

            var services = new ServiceCollection();
            // Binds the AppSettings options that the activator's services read for the database
            // and the connection string.
            services.Configure<AppSettings>(settings =>
            {
                settings.DatabaseSettings = Settings;
                settings.ConnectionString = connectionString;
            });
            services.AddSingleton(taskManager.Object);
            // The open generic registration answers any ILogger<T> with a NullLogger<T>, so no
            // service needs a logging setup.
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            // Files the services store go to an "iab-files" folder under the system temp path.
            services.AddSingleton<OBROVIK.Utility.FileStorage.IFileStorage>(new OBROVIK.Utility.FileStorage.FileStorage(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "iab-files")));

            // The program's activator, as the bootstrapper runs it for the VELRITIX_ADDRESS_BOOK_INDIVIDUAL feature.
            var activator = (ServiceActivator)Activator.CreateInstance(
                typeof(AddressBookIndividualServiceDescriptor).Assembly.GetType("App.Startup.AddressBookIndividualActivator", true), true);
            // Initialize has to run before BuildServiceProvider, because services registered after
            // the provider is built are not part of it; passing true to CreateInstance allows a
            // non-public constructor.
            activator.Initialize(services);

            _provider = services.BuildServiceProvider();
            // Code that resolves through IoC.Instance() now gets this provider's services; each
            // SetUp replaces it with a new provider.
            IoC.CreateIoC(InversionOfControl.Instance(_provider));

            // The controller is built by hand with the provider's two services, and its
            // HttpContext user named "admin" is what ends up as the scheduled request's CreatedBy.
            _controller = new AddressBookIndividualController(Mock.Of<IRequestContainer>(), NullLogger<AddressBookIndividualController>.Instance,
                _provider.GetRequiredService<IAddressBookIndividualWorkerService>(), _provider.GetRequiredService<IAddressBookIndividualService>())
            {
                ControllerContext = new ControllerContext
                {
                    HttpContext = new DefaultHttpContext { User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "admin") }, "test")) }
                }
            };
        }

        [TearDown]
        public void TearDown()
        {
            // A new provider is built for every test, so each one is disposed here.
            _provider.Dispose();
        }

        [Test]
        public void BookReadIsScheduledForTheWorkerAndWhatItReadsComesBack()
        {
            // Result blocks on the async action, which awaits the mocked ScheduleTask.
            var result = _controller.GetAddressBook("dev-1").Result;

            // 51 is 50 plus the first request recorded in this test.
            Assert.That(((OkObjectResult)result).Value, Is.EqualTo(51));
            var request = _scheduled.Single();
            Assert.That(request.CreatedBy, Is.EqualTo("admin"));
            Assert.That(request.Targets.Single().Target, Is.EqualTo("dev-1"));
            Assert.That(request.Operations.Single().Type, Is.EqualTo(OperationType.GET_ADDRESS_BOOK_INDIVIDUAL));
            // 059's controller derives from 088's worker controller, so the worker runs under 059's descriptor.
            Assert.That(OperationServiceLocator.GetService(OperationType.GET_ADDRESS_BOOK_INDIVIDUAL), Is.EqualTo(ServiceName.AddressBookIndividual));

            // 088's GET_ADDRESS_BOOK_INDIVIDUAL handler, with 035's controller for the device.
            var device = new Mock<IAddressBookIndividualController>();
            // The mocked device reports that it has no one-touch key support.
            device.Setup(c => c.IsSupportOneTouchKey).Returns(false);
            // A department without local users: the rest of its book is stored all the same.
            device.Setup(c => c.GetAllProperties()).Returns(new List<IndvAddressValue> { new IndvAddressValue { IndvID = 4, DisplayName = "Sales" } });
            device.Setup(c => c.GetAllContacts()).Returns(new Dictionary<int, List<IndvPersonalAddressValue>>
            {
                [4] = new List<IndvPersonalAddressValue> { new IndvPersonalAddressValue { IndvID = "4", Id = 2, DisplayName = "Ann", MailAddress = "ann@example.invalid" } }
            });
            device.Setup(c => c.GetAllGroups()).Returns(new Dictionary<int, List<IndvGroupAddressValue>>
            {
                [4] = new List<IndvGroupAddressValue> { new IndvGroupAddressValue { IndvID = 4, Id = 3, DisplayName = "Team", IdMail = new[] { 2 } } }
            });
            // Fax encryption is reported visible, with keys 3 and 5; GetFaxEncryptionKeys later
            // returns them in any order, which is why EquivalentTo is used.
            device.Setup(c => c.IsFaxEncriptionVisible()).Returns(true);
            device.Setup(c => c.GetAvailableEncryptionKeys()).Returns(new List<int> { 3, 5 });
            // The worker reports its outcome through the ref status, which starts at None and must
            // come back as Success.
            var status = OperationStatusInfo.None;
            _provider.GetRequiredService<IAddressBookIndividualWorkerService>().GetAddressBookIndividual("dev-1", device.Object, ref status);
            Assert.That(status, Is.EqualTo(OperationStatusInfo.Success));

            // The book the worker stored for dev-1 is read back through the controller and cast to
            // the Book alias.
            var stored = (Book)((OkObjectResult)_controller.GetAddressBookResult("dev-1")).Value;
            Assert.That(stored.Properties.Select(p => (p.IndvID, p.DisplayName)), Is.EqualTo(new[] { (4, "Sales") }));
            Assert.That(stored.Contacts.Select(c => (c.IndvID, c.Id, c.DisplayName, c.MailAddress)), Is.EqualTo(new[] { ("4", 2, "Ann", "ann@example.invalid") }));
            // IdMail is joined with commas, so the group's single member id 2 reads "2".
            Assert.That(stored.Groups.Select(g => (g.IndvID, g.Id, g.DisplayName, string.Join(",", g.IdMail))), Is.EqualTo(new[] { (4, 3, "Team", "2") }));
            Assert.That(((OkObjectResult)_controller.GetFaxEncryptionKeys("dev-1")).Value, Is.EquivalentTo(new[] { 3, 5 }));
        }

        [Test]
        public void ADepartmentsLocalUsersComeBackWithTheirNamesAndLogins()
        {
            // A department with one local user, as 035's controller reads it from the device.
            var device = new Mock<IAddressBookIndividualController>();
            // The user's kana name is set empty so that only the name and the login are checked.
            device.Setup(c => c.GetAllProperties()).Returns(new List<IndvAddressValue>
            {
                new IndvAddressValue { IndvID = 4, DisplayName = "Sales", UserList = new UsersListValue(new List<UsersValue> { new() { UserID = 7, UserName = "Ann Lee", UserLogin = "ann", UserNameKana = "" } }) }
            });
            var status = OperationStatusInfo.None;
            // A different device id from the first test, so this book does not meet the one stored
            // for dev-1 in the shared database.
            _provider.GetRequiredService<IAddressBookIndividualWorkerService>().GetAddressBookIndividual("dev-3", device.Object, ref status);

            var stored = (Book)((OkObjectResult)_controller.GetAddressBookResult("dev-3")).Value;
            Assert.That(stored.Properties.Single().UserList.Users.Select(u => (u.UserName, u.UserLogin)), Is.EqualTo(new[] { ("Ann Lee", "ann") }));
        }

        [Test]
        public void ATemplateComesBackAsSavedAndAChangedOneIsRefused()
        {
            // SaveAddressBookIndividualTemplate returns a stream that is copied here, so the same
            // bytes can be loaded back and also edited.
            var service = _provider.GetRequiredService<IAddressBookIndividualService>();
            var saved = new System.IO.MemoryStream();
            service.SaveAddressBookIndividualTemplate(new VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels.AddressBookIndividualConfigurationInfo { MergingOptions = MergingOptions.SmartMerge, DeviceId = "dev-1" }).CopyTo(saved);

            var loaded = service.LoadAddressBookIndividualTemplate(new FormFile(new System.IO.MemoryStream(saved.ToArray()), 0, saved.Length, "file", "book.xml"));
            // Changes only the device id in the saved text and encodes it again as UTF-8.
            var changed = System.Text.Encoding.UTF8.GetBytes(System.Text.Encoding.UTF8.GetString(saved.ToArray()).Replace("dev-1", "dev-2"));

            Assert.That((loaded.MergingOptions, loaded.DeviceId), Is.EqualTo((MergingOptions.SmartMerge, "dev-1")));
            // Loading the edited text has to throw XmlException, while the unchanged bytes load
            // back with SmartMerge and dev-1.
            Assert.That(() => service.LoadAddressBookIndividualTemplate(new FormFile(new System.IO.MemoryStream(changed), 0, changed.Length, "file", "book.xml")),
                Throws.TypeOf<System.Xml.XmlException>());
        }

        [Test]
        public async System.Threading.Tasks.Task AnUploadedContactsFileIsImportedByItsColumnMapping()
        {
            var service = _provider.GetRequiredService<IAddressBookIndividualService>();
            // A header row and two contacts, the second with no name and no mail.
            var csv = System.Text.Encoding.UTF8.GetBytes("Type,Name,Id,Department,Mail\nContact,Anna,7,4,anna@example.com\nContact,,8,4,\n");

            // The upload returns a table name that the import refers to, the header row as
            // Example, and IdExist.
            var upload = await service.UploadContacts(new FormFile(new System.IO.MemoryStream(csv), 0, csv.Length, "file", "contacts.csv"));
            // The mapper gives each property a zero-based column index; column 0, the entry type,
            // is left unmapped, so name is 1, id 2, department 3 and mail 4.
            var contacts = service.ImportContacts(new ImportMappingInfo<VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PersonalAddressProperties>
            {
                TableName = upload.TableName,
                Mapper = new Dictionary<VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PersonalAddressProperties, int>
                {
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PersonalAddressProperties.DisplayName] = 1,
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PersonalAddressProperties.Id] = 2,
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PersonalAddressProperties.DepartmentID] = 3,
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PersonalAddressProperties.MailAddress] = 4
                }
            });

            // Example is the header row as uploaded, and IdExist is true for this file.
            Assert.That((upload.Example, upload.IdExist), Is.EqualTo((new List<string> { "Type", "Name", "Id", "Department", "Mail" }, true)));
            // The row without a display name is left out (the first column is always the entry type).
            Assert.That(contacts.Select(c => (c.Id, c.DisplayName, c.IndvID, c.MailAddress)), Is.EqualTo(new[] { (7, "Anna", "4", "anna@example.com") }));
        }

        [Test]
        public async System.Threading.Tasks.Task UploadedDepartmentGroupAndKeyFilesAreImportedByTheirColumnMappings()
        {
            var service = _provider.GetRequiredService<IAddressBookIndividualService>();
            // Local helper: uploads the text through the given upload method and returns only the
            // table name for the import.
            async System.Threading.Tasks.Task<string> Upload(Func<IFormFile, System.Threading.Tasks.Task<UploadFileModel>> upload, string text)
            {
                var bytes = System.Text.Encoding.UTF8.GetBytes(text);
                return (await upload(new FormFile(new System.IO.MemoryStream(bytes), 0, bytes.Length, "file", "book.csv"))).TableName;
            }

            // Department file: department 4 with one account and one user login in columns 3 and
            // 4.
            var properties = service.ImportProperties(new ImportMappingInfo<VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PropertyAddressProperties>
            {
                TableName = await Upload(service.UploadProperties, "Type,Department,Name,Accounts,Users\nProperty,4,Sales,acc1,ann\n"),
                Mapper = new Dictionary<VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PropertyAddressProperties, int>
                {
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PropertyAddressProperties.DepartmentID] = 1,
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PropertyAddressProperties.DisplayName] = 2,
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PropertyAddressProperties.AccountList] = 3,
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PropertyAddressProperties.UserList] = 4
                }
            });
            // Group file: group 3 in department 4 whose mail member column holds 1.
            var groups = service.ImportGroups(new ImportMappingInfo<VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.GroupAddressProperties>
            {
                TableName = await Upload(service.UploadGroups, "Type,Department,Id,Name,Mail\nGroup,4,3,Team,1\n"),
                Mapper = new Dictionary<VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.GroupAddressProperties, int>
                {
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.GroupAddressProperties.DepartmentID] = 1,
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.GroupAddressProperties.Id] = 2,
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.GroupAddressProperties.DisplayName] = 3,
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.GroupAddressProperties.IdMail] = 4
                }
            });
            // Key file: the address type column text "EMAIL" has to come back as
            // OneTouchAddressType.EMAIL.
            var keys = service.ImportKeys(new ImportMappingInfo<VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.OneTouchKeyProperties>
            {
                TableName = await Upload(service.UploadKeys, "Type,Department,Id,Name,Address,Address type\nOneTouchKey,4,1,Anna key,7,EMAIL\n"),
                Mapper = new Dictionary<VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.OneTouchKeyProperties, int>
                {
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.OneTouchKeyProperties.DepartmentID] = 1,
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.OneTouchKeyProperties.Id] = 2,
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.OneTouchKeyProperties.DisplayName] = 3,
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.OneTouchKeyProperties.AddressId] = 4,
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.OneTouchKeyProperties.AddressType] = 5
                }
            });

            // Accounts and user logins are joined with commas so the single account and the single
            // login can be compared as text.
            Assert.That(properties.Select(p => (p.IndvID, p.DisplayName, string.Join(",", p.IdAccounts), string.Join(",", p.UserList.Users.Select(u => u.UserLogin)))),
                Is.EqualTo(new[] { (4, "Sales", "acc1", "ann") }));
            Assert.That(groups.Select(g => (g.IndvID, g.Id, g.DisplayName, string.Join(",", g.IdMail))), Is.EqualTo(new[] { (4, 3, "Team", "1") }));
            Assert.That(keys.Select(k => (k.IndvID, k.Id, k.DisplayName, k.AddressId, k.AddressType)), Is.EqualTo(new[] { (4, 1, "Anna key", 7, OneTouchAddressType.EMAIL) }));
        }

        [Test]
        public async System.Threading.Tasks.Task ExportedPropertiesAreImportedBackWithTheirAccountsAndUsers()
        {
            var service = _provider.GetRequiredService<IAddressBookIndividualService>();
            // One department with two accounts and two user logins, so the round trip has to keep
            // lists of more than one item.
            var department = new IndvAddressValue
            {
                IndvID = 1, DisplayName = "Sales",
                IndvAccountList = new List<IndvAddressValue.AccountContent> { new() { AccountId = "1001" }, new() { AccountId = "1002" } },
                UserList = new UsersListValue(new List<UsersValue> { new() { UserLogin = "ann" }, new() { UserLogin = "bob" } })
            };
            // The CSV 088's worker stores for export-properties, uploaded and imported as it is.
            var csv = System.Text.Encoding.UTF8.GetBytes(new VELRITIX.AccessDevice.AddressBookIndividualController.Helpers.Export.PropertiesExporter("en").Export(new[] { department }));
            var upload = await service.UploadProperties(new FormFile(new System.IO.MemoryStream(csv), 0, csv.Length, "file", "departments.csv"));
            // Columns are found by the exported header names, so the mapping does not depend on
            // the column order the exporter writes.
            var columns = upload.Example.ToList();

            var imported = service.ImportProperties(new ImportMappingInfo<VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PropertyAddressProperties>
            {
                TableName = upload.TableName,
                Mapper = new Dictionary<VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PropertyAddressProperties, int>
                {
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PropertyAddressProperties.DepartmentID] = columns.IndexOf("IndvID"),
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PropertyAddressProperties.DisplayName] = columns.IndexOf("DisplayName"),
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PropertyAddressProperties.AccountList] = columns.IndexOf("IdAccounts"),
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PropertyAddressProperties.UserList] = columns.IndexOf("IdUsers")
                }
            });

            // IdAccounts and IdUsers come back as lists; joined, they give "1001,1002" and the two
            // logins in their original order.
            Assert.That(imported.Select(p => (p.IndvID, p.DisplayName, string.Join(",", p.IdAccounts), string.Join(",", p.IdUsers))),
                Is.EqualTo(new[] { (1, "Sales", "1001,1002", "ann,bob") }));
        }

        [Test]
        public async System.Threading.Tasks.Task ExportedContactsAreImportedBackWhateverTheirDepartment()
        {
            var service = _provider.GetRequiredService<IAddressBookIndividualService>();
            // A contact's department is a string ("3") here, while departments and groups use an
            // int IndvID.
            var contact = new IndvPersonalAddressValue { IndvID = "3", Id = 1, DisplayName = "Carl", MailAddress = "carl@example.com" };
            // The CSV 088's worker stores for export-contacts, uploaded and imported by its own header.
            var csv = System.Text.Encoding.UTF8.GetBytes(new VELRITIX.AccessDevice.AddressBookIndividualController.Helpers.Export.ContactsExporter("en").Export(new[] { contact }));
            var upload = await service.UploadContacts(new FormFile(new System.IO.MemoryStream(csv), 0, csv.Length, "file", "contacts.csv"));
            var columns = upload.Example.ToList();

            var imported = service.ImportContacts(new ImportMappingInfo<VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PersonalAddressProperties>
            {
                TableName = upload.TableName,
                Mapper = new Dictionary<VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PersonalAddressProperties, int>
                {
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PersonalAddressProperties.DepartmentID] = columns.IndexOf("IndvID"),
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PersonalAddressProperties.Id] = columns.IndexOf("Id"),
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PersonalAddressProperties.DisplayName] = columns.IndexOf("DisplayName"),
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.PersonalAddressProperties.MailAddress] = columns.IndexOf("MailAddress")
                }
            });

            Assert.That(imported.Select(c => (c.IndvID, c.Id, c.DisplayName, c.MailAddress)), Is.EqualTo(new[] { ("3", 1, "Carl", "carl@example.com") }));
        }

        [Test]
        public async System.Threading.Tasks.Task ExportedGroupsAreImportedBackWithTheirMembers()
        {
            var service = _provider.GetRequiredService<IAddressBookIndividualService>();
            // A group with two members, so IdMail has to come back as "1,2" and not only its first
            // entry.
            var group = new IndvGroupAddressValue { IndvID = 4, Id = 3, DisplayName = "Team", IdMail = new[] { 1, 2 } };
            var csv = System.Text.Encoding.UTF8.GetBytes(new VELRITIX.AccessDevice.AddressBookIndividualController.Helpers.Export.GroupsExporter("en").Export(new[] { group }));
            var upload = await service.UploadGroups(new FormFile(new System.IO.MemoryStream(csv), 0, csv.Length, "file", "groups.csv"));
            var columns = upload.Example.ToList();

            var imported = service.ImportGroups(new ImportMappingInfo<VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.GroupAddressProperties>
            {
                TableName = upload.TableName,
                Mapper = new Dictionary<VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.GroupAddressProperties, int>
                {
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.GroupAddressProperties.DepartmentID] = columns.IndexOf("IndvID"),
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.GroupAddressProperties.Id] = columns.IndexOf("Id"),
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.GroupAddressProperties.DisplayName] = columns.IndexOf("DisplayName"),
                    [VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums.GroupAddressProperties.IdMail] = columns.IndexOf("IdMail")
                }
            });

            Assert.That(imported.Select(g => (g.IndvID, g.Id, g.DisplayName, string.Join(",", g.IdMail))), Is.EqualTo(new[] { (4, 3, "Team", "1,2") }));
        }

        [Test]
        public void AContactsFaxSettingsReachTheDeviceAsSetAndAKeyFindsItsMailAddress()
        {
            // 035's SOAP path: the contact's fax speed and internet fax resolution as the device
            // takes them and reads them back.
            Assert.That(VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA.IndvAddressBookBRAVALIAController.ConvertFaxStartSpeedToInt(IndvPersonalAddressValue.FaxStartSpeed.BPS_33600), Is.EqualTo(33600));
            // The resolution goes to FAX_MODE_TYPE and back and has to come out as the same
            // Res_400x400 value; the fax speed BPS_33600 has to convert to the integer 33600.
            Assert.That(VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA.IndvAddressBookBRAVALIAController.ConvertFAX_MODE_TYPEToIFaxResolutionMode(
                VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA.IndvAddressBookBRAVALIAController.ConvertIFaxResolutionModeToFAX_MODE_TYPE(IndvPersonalAddressValue.IFaxResolution.Res_400x400)),
                Is.EqualTo(IndvPersonalAddressValue.IFaxResolution.Res_400x400));

            // 088's submitter lets a key point at a stored contact's mail address.
            var device = new Mock<IAddressBookIndividualController>();
            // The mocked device holds one contact in department 4, at record index 0, with id 7.
            device.Setup(c => c.GetIndvPersonalRecordsCountbyID(4)).Returns(1);
            device.Setup(c => c.GetIndvPersonalRecord(0, 4)).Returns(new IndvPersonalAddressValue { IndvID = "4", Id = 7, DisplayName = "Anna", MailAddress = "anna@example.com" });
            var key = new IndvOneTouchKeyValue { IndvID = 4, Id = 1, DisplayName = "Anna key", AddressId = 7, AddressType = OneTouchAddressType.EMAIL };
            // Available key targets are keyed by (department, contact id) with the key's address
            // type, so a key on contact 7 in department 4 gives ((4, 7), EMAIL).
            var targets = new VELRITIX.Worker.AddressBookIndividual.Helpers.DataSubmitter(device.Object).GetAvailableKeyTargets(new AddressBookIndividualSubmittingData
            {
                Keys = new SubmittingData<IndvOneTouchKeyValue> { AddedItems = new[] { key } }
            });

            Assert.That(targets, Does.Contain(new KeyValuePair<(int, int), OneTouchAddressType>((4, 7), key.AddressType)));
        }

        [Test]
        public void ANewDepartmentIsReportedWithoutAFreeSlotWhenOnlySlotZeroIsFree()
        {
            // 088's submitter gives slot 0 to no new entry, so a device whose only free slot is 0
            // has none for it.
            var results = new List<SubOperation>();
            // The submitter writes its sub-operation results into this list through the Results
            // property.
            var device = new Mock<IAddressBookIndividualController>();
            device.Setup(c => c.Results).Returns(results);
            // The only unused department slot the device reports is 0.
            device.Setup(c => c.GetUnusedPropertyIndexes(true)).Returns(new List<int> { 0 });

            // The progress callback passed to SubmitPropertiesData is ignored.
            new VELRITIX.Worker.AddressBookIndividual.Helpers.DataSubmitter(device.Object).SubmitPropertiesData(new AddressBookIndividualSubmittingData
            {
                Properties = new SubmittingData<IndvAddressValue> { AddedItems = new[] { new IndvAddressValue { DisplayName = "Sales" } } }
            }, _ => { });

            // The new department is reported with ExceedAvailableProperties, and no record is ever
            // added to the device.
            Assert.That(results.Select(r => (r.ItemName, r.StatusInfo)), Is.EqualTo(new[] { ("Sales", OperationStatusInfo.ExceedAvailableProperties) }));
            device.Verify(c => c.AddIndividualRecord(It.IsAny<IndvAddressValue>()), Times.Never);
        }

        [Test]
        public void ContactsExportIsScheduledAsTheExportTheWorkerRuns()
        {
            // Department 4 with the single selected contact id 2.
            var selected = new Dictionary<int, List<int>> { [4] = new List<int> { 2 } };

            var result = _controller.ExportAddressBookContacts("dev-1", new ExportAddressBookIndividualRequest { SelectedIds = selected }).Result;

            Assert.That(((OkObjectResult)result).Value, Is.EqualTo(51));
            var operation = _scheduled.Single().Operations.Single();
            // 088's worker exports contacts for EXPORT_PERSONAL_ADDRESS_BOOK_INDIVIDUAL; any other type it refuses as not supported.
            Assert.That(operation.Type, Is.EqualTo(OperationType.EXPORT_PERSONAL_ADDRESS_BOOK_INDIVIDUAL));
            Assert.That(OperationServiceLocator.GetService(operation.Type), Is.EqualTo(ServiceName.AddressBookIndividual));
            // The operation's Parameters are JSON; parsed back, they have to hold the same
            // selection for department 4.
            Assert.That(JsonHelpers.CreateFromJsonString<ExportAddressBookIndividualParameters>(operation.Parameters).SelectedIds[4], Is.EqualTo(new[] { 2 }));
        }
    }

    /// <summary>
    /// The individual address book on the stand-in printer, through 035's controller as 088's
    /// data submitter drives it (a fixture of its own: 035's and 017's classes keep the services
    /// of the first container they meet, which this one does not dispose).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class AddressBookIndividualStandInTest
    {
        /// <summary>
        /// This fixture sets up its own IoC once, with logging and a standard feature set, and
        /// never disposes that provider.
        /// </summary>
        [OneTimeSetUp]
        public void CreateIoC()
        {
            IoC.CreateIoC(InversionOfControl.Instance(new ServiceCollection().AddLogging()
                .AddSingleton<OBROVIK.Utility.FeatureSupport.IFeatureStateProvider>(new OBROVIK.Utility.FeatureSupport.FeatureManager("OBROVIK", OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet.Standard, OBROVIK.Utility.DomainModel.FeatureSupport.Brand.KYO, Enumerable.Empty<OBROVIK.Utility.FeatureSupport.Models.Internal.SysCapability>())).BuildServiceProvider()));
        }

        /// <summary>
        /// A department with two contacts and a group "Team" of their mail addresses, submitted
        /// through 088's data submitter over 035's controller for the stand-in printer; the check
        /// gets the controller's results and a new controller that has read the book back.
        /// </summary>
        private static void SubmitTeamToTheStandIn(Action<IList<SubOperation>, IAddressBookIndividualController> check)
        {
            // The same model name starts the printer and sets the SOAP adaptor's feature list, so
            // both describe one device.
            const string model = "Stand-in Printer 4000";
            // The printer hands back the device and the adaptor parameters that both controllers
            // below are built from.
            var printer = DeviceControllerTest.StartStandInPrinterWithSoap(model, out var device, out var adaptorParams);
            try
            {
                // All controller work runs inside DeviceUsersTest.InLauncherFolder.
                DeviceUsersTest.InLauncherFolder(() =>
                {
                    adaptorParams.AdaptorSoapParams.SetFeatureList(model);
                    // GetNecessaryController picks the controller that matches the device and the
                    // adaptor parameters.
                    var controller = VELRITIX.AccessDevice.AddressBookIndividualController.AddressBookIndividualController.GetNecessaryController(device, adaptorParams);
                    // Submits department 1 with two contacts (ids 1 and 2), a group of both and no
                    // keys; the progress callback is ignored.
                    new VELRITIX.Worker.AddressBookIndividual.Helpers.DataSubmitter(controller).SubmitData(new AddressBookIndividualSubmittingData(
                        new[] { new IndvAddressValue { IndvID = 1, DisplayName = "Sales" } },
                        new[] { new IndvPersonalAddressValue { IndvID = "1", Id = 1, DisplayName = "Ann", MailAddress = "ann@example.invalid" }, new IndvPersonalAddressValue { IndvID = "1", Id = 2, DisplayName = "Ben", MailAddress = "ben@example.invalid" } },
                        new[] { new IndvGroupAddressValue { IndvID = 1, DisplayName = "Team", IdMail = new[] { 1, 2 } } },
                        new IndvOneTouchKeyValue[0]), _ => { });

                    // A second controller loads the book again, so the check sees what the device
                    // holds, not what the submitting controller kept.
                    var reader = VELRITIX.AccessDevice.AddressBookIndividualController.AddressBookIndividualController.GetNecessaryController(device, adaptorParams);
                    reader.LoadIndividualDataViaCallBack(null, false);
                    // The check gets the submitting controller's results and the controller that
                    // read the book back.
                    check(controller.Results, reader);
                });
            }
            finally
            {
                // The printer is stopped even when the submission or the check throws.
                DeviceControllerTest.StopStandInPrinter(printer);
            }
        }

        [Test]
        public void AGroupTheDeviceAddsIsReportedDone()
        {
            // An item the device took carries no failure (None), as the contacts added with it.
            SubmitTeamToTheStandIn((results, reader) =>
                Assert.That(results.Where(r => r.Type == SubOperationType.AddNewIndvGroupRecord).Select(r => (r.ItemName, r.StatusInfo)), Is.EqualTo(new[] { ("Team", OperationStatusInfo.None) })));
        }

        [Test]
        public void ADepartmentsContactCountLeavesOutAnotherDepartmentsQueuedContact()
        {
            SubmitTeamToTheStandIn((results, reader) =>
            {
                // Adds a contact for department 2 on the reading controller only; department 1's
                // count has to stay at the two submitted contacts.
                reader.AddIndvPersonalRecord(new IndvPersonalAddressValue { IndvID = "2", Id = 1, DisplayName = "Cid", MailAddress = "cid@example.invalid" });
                Assert.That(reader.GetIndvPersonalRecordsCountbyID(1), Is.EqualTo(2));
            });
        }

        [Test]
        public void AGroupsMailMembersComeBackFromTheDevice()
        {
            SubmitTeamToTheStandIn((results, reader) =>
                Assert.That(reader.GetAllGroups()[1].Select(g => (g.DisplayName, string.Join(",", g.IdMail))), Is.EqualTo(new[] { ("Team", "1,2") })));
        }
    }
}
