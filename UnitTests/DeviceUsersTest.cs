/*
 * Tests device user handling end to end, from parsing the device's SOAP user list and storing
 * users and network groups in a per-fixture database, through import mapping of user files and
 * submit merging, to model-table checks. CreateDatabase runs once and keeps the connection string
 * in a static field; SetUp then installs a global container with logging, localization, features
 * and app settings pointing at that database before every test. Tests that read model tables run
 * inside InLauncherFolder, which switches the process's current directory and restores it
 * afterwards. The account-code test starts a printer with SOAP and stops it whether or not the
 * test passes. The fixture is NonParallelizable because the container, the current directory and
 * an environment variable are all process-wide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Moq;
using NUnit.Framework;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.NetworkGroupsController;
using VELRITIX.AccessDevice.UserController;
using VELRITIX.AccessDevice.UserController.BRAVALIAUserController;
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.DataAccess.Data.DeviceUserManagement;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Worker.DeviceUsersManagement.Assets.Converters;
using VELRITIX.Worker.DeviceUsersManagement.Services;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.CSV;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// Device users of the stand-in printer's model: its user list answer as 017's SOAP client and
    /// 049's user controller read it, the users 094 stores (in Firebird, a database of this
    /// fixture's own) read back with their ids, a submit whose users the controller reports done,
    /// the model tables the user, authentication settings and network group routes read, a user
    /// file mapped and read for an import, the account codes the stand-in offers its users, and the
    /// document box check of the model's tables.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DeviceUsersTest
    {
        /// <summary>
        /// This model name is expected to be known to the model tables, while the name Another
        /// Printer is expected not to be.
        /// </summary>
        private const string Model = "Stand-in Printer 4000";

        /// <summary>
        /// The field is static and is set once per fixture by CreateDatabase, then read in every
        /// SetUp.
        /// </summary>
        private static string connectionString;

        [OneTimeSetUp]
        public void CreateDatabase()
        {
            // TestDatabase.Create is given a name and returns the connection string used by the
            // data access classes in this fixture.
            connectionString = TestDatabase.Create("ndmdb_h32b");
        }

        [SetUp]
        public void SetUp()
        {
            // The variable is set for the whole process and is not reset after the test.
            Environment.SetEnvironmentVariable("OBROVIK_SECRET_DesHelperPassword", "device-users-test");
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddSingleton<ILocalizer>(new Localizer());
            services.AddSingleton<IFeatureStateProvider>(new FeatureManager("OBROVIK", FeatureSet.Standard, Brand.KYO, Enumerable.Empty<SysCapability>()));
            // Options configured here hold the database settings and this fixture's connection
            // string, so data access classes resolved from the container use this database.
            services.Configure<AppSettings>(settings =>
            {
                settings.DatabaseSettings = TestDatabase.Settings;
                settings.ConnectionString = connectionString;
            });
            // This container replaces any earlier one; the password test later swaps in a smaller
            // container of its own.
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
        }

        [Test]
        public void AUserListAnswerIsReadWithTheUsersTheDeviceSendsWithoutAType()
        {
            // The device's last page: its administrator (left out of the list) and a user it sends
            // without user_type, in the user list service's namespace.
            var answer = "<env:Envelope xmlns:env=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:ns1=\"" + UserListService.@namespace + "\"><env:Body>" +
                "<ns1:get_user_information_listResponse><ns1:result>END</ns1:result>" +
                "<ns1:user_information><ns1:id>1</ns1:id><ns1:login_user_name>Admin</ns1:login_user_name><ns1:user_type>administrator</ns1:user_type></ns1:user_information>" +
                "<ns1:user_information><ns1:id>2</ns1:id><ns1:login_user_name>jsmith</ns1:login_user_name><ns1:email_address>jsmith@printer.test</ns1:email_address></ns1:user_information>" +
                "</ns1:get_user_information_listResponse></env:Body></env:Envelope>";
            var type = typeof(get_user_information_listResponse);
            // The parser's output stream is what the XmlSerializer reads, so the response type is
            // given to both of them.
            var parser = new SoapResponseParser(new MemoryStream(Encoding.UTF8.GetBytes(answer)), type, null, false, null);
            var response = (get_user_information_listResponse)new XmlSerializer(type).Deserialize(parser.OutputStream());

            Assert.That(response.result, Is.EqualTo(RESULT_CODE_TYPE.END));
            // The administrator is filtered out; the user sent without user_type must survive the
            // filter with its id, login and email.
            Assert.That(response.user_information.Where(u => u.user_type != USER_TYPE.administrator).Select(u => (u.id, u.login_user_name, u.email_address)),
                Is.EqualTo(new[] { (2, "jsmith", "jsmith@printer.test") }));
        }

        [Test]
        public void StoredUsersAreReadBackWithTheirIds()
        {
            var users = new DeviceUsersDataAccess();
            // ReplaceDeviceUsers stores the given users under the device id dev-users.
            users.ReplaceDeviceUsers(new List<NewDeviceUser>
            {
                new NewDeviceUser { UserLogin = "jsmith", UserName = "John Smith" },
                new NewDeviceUser { UserLogin = "mbrown", UserName = "Mary Brown" },
            }, "dev-users");

            var stored = users.GetUsers("dev-users").Result.ToList();

            Assert.That(stored.Select(u => u.UserLogin), Is.EquivalentTo(new[] { "jsmith", "mbrown" }));
            // Two distinct ids show that the database assigned each stored user an id of its own.
            Assert.That(stored.Select(u => u.UserId).Distinct().Count(), Is.EqualTo(2));
            // The id-filtered overload takes the ids as strings and must return only the user
            // asked for.
            Assert.That(users.GetUsers("dev-users", stored.Where(u => u.UserLogin == "mbrown").Select(u => u.UserId.ToString()).ToList()).Select(u => u.UserLogin), Is.EqualTo(new[] { "mbrown" }));
        }

        [Test]
        public void ASubmitIsDoneWhenTheControllerReportsItsUsersOkAndFailsOnAnError()
        {
            var done = new MergeOperationResults(SubmitOperationTypeResult.SubmitStarted);
            done.AddOperationDetail(SubOperationType.DeviceUserCreate, "jsmith", "jsmith", OperationStatusInfo.OK);
            var failed = new MergeOperationResults(SubmitOperationTypeResult.SubmitStarted);
            failed.AddOperationDetail(SubOperationType.DeviceUserCreate, "jsmith", "jsmith", OperationStatusInfo.OK);
            // A second detail with UserLoginRegistered follows an OK detail in the same merge
            // result.
            failed.AddOperationDetail(SubOperationType.DeviceUserCreate, "mbrown", "mbrown", OperationStatusInfo.UserLoginRegistered);

            Assert.That(MergeOperationResults.GetMergedResult(new[] { done }).Status, Is.EqualTo(OperationExecutionStatus.Success));
            var result = MergeOperationResults.GetMergedResult(new[] { failed });
            // Traced: one OK detail alone gives Success, and adding one failing detail turns the
            // merged status into Failed with that detail's status info.
            Assert.That((result.Status, result.StatusInfo), Is.EqualTo((OperationExecutionStatus.Failed, OperationStatusInfo.UserLoginRegistered)));
        }

        /// <summary>
        /// Runs the test in the folder the program runs in (053_VELRITIXMainLauncher), whose conf/
        /// the model tables of 044 and 049 are read from, and goes back to the folder it was in.
        /// </summary>
        internal static void InLauncherFolder(Action test)
        {
            var previous = Directory.GetCurrentDirectory();
            // The path climbs four levels from the test output folder and then enters the launcher
            // folder.
            Directory.SetCurrentDirectory(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "..", "053_VELRITIXMainLauncher"));
            try
            {
                // The current directory belongs to the whole process, so any test run here must
                // not overlap with other tests.
                test();
            }
            finally
            {
                // Restoring the folder in finally keeps a failed assertion from leaving later
                // tests in the launcher folder.
                Directory.SetCurrentDirectory(previous);
            }
        }

        [Test]
        public void TheModelTablesKnowTheStandInsUsersAndAuthenticationButNoNetworkGroups()
        {
            // 044 reads conf/ of the folder the program runs in (053_VELRITIXMainLauncher).
            InLauncherFolder(() =>
            {
                // UserController checks the model name against the model tables read from the
                // current folder.
                Assert.That(UserController.CheckSupportedModel(Model), Is.True);
                Assert.That(UserController.CheckSupportedModel("Another Printer"), Is.False);
                Assert.That(SnmpAuthenticationSettingsController.GetSecurityModel(Model).AllowLocalAuthentication, Is.True);
                // The model has a user list and local authentication, but no network group
                // support.
                Assert.That(SnmpPACController.CheckSupportedModel(Model), Is.False);
            });
        }

        [Test]
        public void AUserFileIsMappedByItsHeadersAndReadWithItsAdministratorColumn()
        {
            // The columns of an exported file that 094's mapper titles under other names than the
            // enum's (UserAuthority, IsDefaultAdmin, the restrictions) map to their own column types.
            var file = Encoding.UTF8.GetBytes("\"UserName\",\"UserLogin\",\"UserAuthority\",\"IsDefaultAdmin\",\"RestrCombine\"\n\"John Smith\",\"jsmith\",\"1\",\"\",\"\"\n\"Mary Brown\",\"mbrown\",\"0\",\"\",\"\"\n");
            InLauncherFolder(() =>
            {
                var userModel = UserController.GetDeviceUserModel(Model);
                var importer = new UsersImporter(userModel, "en");
                // FormFile wraps the bytes as an upload, and GetMapExample guesses a column type
                // for each header.
                var map = importer.GetMapExample(new FormFile(new MemoryStream(file), 0, file.Length, "file", "users.csv")).Map;
                // The page sends back the columns the file has, as the map names them.
                var mapping = map.Where(m => m.Value != DeviceUserCsvColumnType.Unknown).ToDictionary(m => m.Key, m => (int)m.Value);

                var users = importer.ReadUsers(new MemoryStream(file), mapping, true, userModel);

                // All five headers must be recognised, including the three that are titled under
                // other names than the enum's.
                Assert.That(mapping.Keys, Is.EquivalentTo(new[] { DeviceUserCsvColumnType.UserName, DeviceUserCsvColumnType.UserLogin, DeviceUserCsvColumnType.UserAuthority, DeviceUserCsvColumnType.IsDefaultAdmin, DeviceUserCsvColumnType.RestrCombine }.Select(t => (int)t)));
                // Traced: UserAuthority 1 gives administrator access, and 0 does not.
                Assert.That(users.Select(u => (u.UserLogin, u.AllowAdministratorAccess)), Is.EqualTo(new[] { ("jsmith", true), ("mbrown", false) }));
            });
        }

        [Test]
        public void AUserFileWithABlankLineIsPreviewedAndReadWithTheUsersAroundIt()
        {
            // An empty line sits between the two users.
            var file = Encoding.UTF8.GetBytes("\"UserName\",\"UserLogin\",\"UserAuthority\"\n\"John Smith\",\"jsmith\",\"1\"\n\n\"Mary Brown\",\"mbrown\",\"0\"\n");
            InLauncherFolder(() =>
            {
                var userModel = UserController.GetDeviceUserModel(Model);
                var importer = new UsersImporter(userModel, "en");
                // The example holds the map together with example values for each column.
                var example = importer.GetMapExample(new FormFile(new MemoryStream(file), 0, file.Length, "file", "users.csv"));
                var mapping = example.Map.Where(m => m.Value != DeviceUserCsvColumnType.Unknown).ToDictionary(m => m.Key, m => (int)m.Value);

                var users = importer.ReadUsers(new MemoryStream(file), mapping, true, userModel);

                // Traced: position 2 in each of the three columns is the blank line, so all three
                // example values are empty strings.
                Assert.That(example.Examples.Select(column => column[2]), Is.EqualTo(new[] { "", "", "" }));
                // The blank line yields no user, and the users on either side of it are both read.
                Assert.That(users.Select(u => u.UserLogin), Is.EqualTo(new[] { "jsmith", "mbrown" }));
            });
        }

        [Test]
        public void AFullyReplacingSubmitClearsTheDeviceAndWritesItsUsersWithTheirCombineRestriction()
        {
            // 026's configuration import submits with FullyReplace; the user's combine restriction
            // is given as the API gives it (1, 2-in-1 and 4-in-1 only).
            var controller = new Mock<IUserController>();
            // An empty UserModel is returned, so the submit works with no model fields.
            controller.Setup(c => c.GetUserModel()).Returns(new UserModel());
            UserValue[] written = null;
            // The callback keeps the array passed to AddOrUpdateUser so that the test can read
            // what would reach the device.
            controller.Setup(c => c.AddOrUpdateUser(It.IsAny<UserValue[]>())).Callback<UserValue[]>(users => written = users).Returns(new List<UserOperationResult>());
            var model = new SubmitUserModel { NewUsers = new List<EditDeviceUser> { new EditDeviceUser { UserLogin = "jsmith", RestrCombine = CombineRestriction.Permit2InOneAnd4InOneOnly } } };

            // FullyReplace must clear the device's users once before writing the new ones.
            new DeviceUsersManagementWorkerService().Submit(controller.Object, model, MergePreference.FullyReplace);

            controller.Verify(c => c.ClearUsers(), Times.Once);
            // The combine restriction is written as the device's text for the enum value, not as
            // the enum name.
            Assert.That(written.Select(u => (u.UserLogin, u.RestrCombine)), Is.EqualTo(new[] { ("jsmith", "Permit 2 in 1 and 4 in 1 only") }));
        }

        [Test]
        public async System.Threading.Tasks.Task AnEditedSubmitTaskKeepsTheHiddenPasswordsOfItsUsers()
        {
            // The task as stored: one edited user with both passwords (as FillPasswords encrypted
            // them), no new users. The page sends it back with the passwords hidden, a user added.
            var stored = new SubmitModelParams { SubmitModel = new SubmitModel { SubmitUserModel = new SubmitUserModel
            {
                EditUser = new List<EditDeviceUser> { new EditDeviceUser { UserLogin = "jsmith", UserPassword = "user-secret", OAuth2Password = "oauth2-secret" } }
            } } };
            var definition = new OBROVIK.Utility.DomainModel.TaskManager.ScheduleTaskRequest();
            // The operation's parameters are the stored model as JSON, inside a task definition
            // that is itself serialized to JSON as the task details carry it.
            definition.Operations.Add(new OBROVIK.Utility.DomainModel.TaskManager.Operation { Type = OBROVIK.Utility.DomainModel.Service.OperationType.DeviceUsersManagement_Submit, Parameters = Newtonsoft.Json.JsonConvert.SerializeObject(stored) });
            var taskManager = new Mock<OBROVIK.Utility.Communication.Clients.Abstract.ITaskManagerClient>();
            // Only task 7 is set up; FillPasswords is called with that id below.
            taskManager.Setup(t => t.GetTaskDetails(7)).ReturnsAsync(new OBROVIK.Utility.DomainModel.TaskManager.TaskDetailsResult
            {
                TaskDetails = new OBROVIK.Utility.DomainModel.TaskManager.TaskListResult { JsonDefinitions = Newtonsoft.Json.JsonConvert.SerializeObject(definition) }
            });
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddSingleton(taskManager.Object);
            // This container holds only logging and the task manager client, replacing the one
            // from SetUp.
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            var edited = new SubmitModel { SubmitUserModel = new SubmitUserModel
            {
                NewUsers = new List<EditDeviceUser> { new EditDeviceUser { UserLogin = "mbrown", UserPassword = "typed" } },
                EditUser = new List<EditDeviceUser> { new EditDeviceUser { UserLogin = "jsmith" } }
            } };

            // FillPasswords fills the edited user's empty passwords from the stored task by
            // loading task 7 through the task manager client.
            await new VELRITIX.Service.DeviceUsers.Services.DeviceUserPasswordsProtector().FillPasswords(edited, null, 7);

            var user = edited.SubmitUserModel.EditUser.Single();
            // Traced: the edited user is sent back without passwords and ends with user-secret and
            // oauth2-secret from the stored task.
            Assert.That((user.UserPassword, user.OAuth2Password), Is.EqualTo(("user-secret", "oauth2-secret")));
        }

        [Test]
        public void StoredNetworkGroupsAreSubmittedBackWithTheirAdministratorRight()
        {
            var groups = new NetworkGroupDataAccess();
            // The two groups differ in access level, and that level is what the converter turns
            // into the administrator flag.
            groups.SaveNetworkGroups("dev-groups", new[]
            {
                new NetworkGroup { GroupId = 1, Name = "admins", AccessLevel = AccessLevel.Administrator },
                new NetworkGroup { GroupId = 2, Name = "staff", AccessLevel = AccessLevel.User },
            });

            var stored = groups.SelectNetworkGroups("dev-groups");

            // Administrator access becomes IsAdministrator true, and user access becomes false.
            Assert.That(stored.Select(g => (g.Name, NetworkGroupConverter.Instance.Convert(g).IsAdministrator)), Is.EqualTo(new[] { ("admins", true), ("staff", false) }));
        }

        [Test]
        public void AUserFollowingTheDeviceSettingGetsNoDefaultScreenOnAModelWithoutALanguageSetting()
        {
            // The model offers the default screen's "use device setting" but no default language
            // setting.
            var controller = new Mock<IUserController>();
            // A non-null field description means the model offers the use-device-setting choice,
            // while the default language field stays unset.
            controller.Setup(c => c.GetUserModel()).Returns(new UserModel { UserDefaultSystemUserSetting = new VELRITIX.AccessDevice.UserController.ModelHandling.FieldDescription() });
            UserValue[] written = null;
            controller.Setup(c => c.AddOrUpdateUser(It.IsAny<UserValue[]>())).Callback<UserValue[]>(users => written = users).Returns(new List<UserOperationResult>());
            var model = new SubmitUserModel { NewUsers = new List<EditDeviceUser> { new EditDeviceUser { UserLogin = "jsmith", DefaultScreen = "Copy", UserDefaultSystemUserSetting = "SYSTEM" } } };

            new DeviceUsersManagementWorkerService().Submit(controller.Object, model, MergePreference.FullyReplace);

            // Traced: the user asks for Copy as default screen together with SYSTEM, and the
            // written user has SYSTEM with an empty default operation.
            Assert.That(written.Select(u => (u.UserDefaultSystemUserSetting, u.UserDefaultOperation)), Is.EqualTo(new[] { ("SYSTEM", "") }));
        }

        [Test]
        public void NetworkGroupsThatCannotBeReadAreNotTakenForAnEmptyList()
        {
            var controller = new Mock<VELRITIX.AccessDevice.NetworkGroupsController.Abstract.IPACController>();
            // A timeout while counting groups is the failure under test.
            controller.Setup(c => c.GetGroupsCount()).Throws(new VELRITIX.AccessDevice.NetworkGroupsController.Exceptions.PACControllerException(VELRITIX.AccessDevice.NetworkGroupsController.Assets.NetworkGroupErrorCode.TimeoutError));

            // The exception must reach the caller instead of being swallowed into an empty group
            // list; the progress callback does nothing.
            Assert.That(() => new VELRITIX.Worker.DeviceUsersManagement.NetworkGroupWorkerService().GetNetworkGroups(controller.Object, _ => { }),
                Throws.TypeOf<VELRITIX.AccessDevice.NetworkGroupsController.Exceptions.PACControllerException>());
        }

        [Test]
        public void TheLdapAuthenticationTypeOfASubmitTheDeviceCannotTakeIsReportedUnderItsOwnSetting()
        {
            // As 094 marks each submitted authentication setting of a device without authentication
            // capabilities as not supported.
            var value = new VELRITIX.AccessDevice.NetworkGroupsController.Models.SecurityValue
            {
                AuthenticationType = VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums.AuthenticationType.Local,
                LdapAuthenticationType = VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums.LdapAuthenticationType.Simple,
            };

            // Settings that were not given have null values and are filtered out before the
            // comparison.
            var results = value.GetDeviceSettingSetResult(OperationStatusInfo.OptionNotSupported).Where(r => r.Value != null);

            // The LDAP authentication type is expected first, followed by the authentication type,
            // each with its value as text.
            Assert.That(results.Select(r => (r.Id, r.Value)), Is.EqualTo(new[]
            {
                (VELRITIX.AccessDevice.NetworkGroupsController.Models.SecurityValueSettings.LdapAuthenticationType, "Simple"),
                (VELRITIX.AccessDevice.NetworkGroupsController.Models.SecurityValueSettings.AuthenticationType, "Local"),
            }));
        }

        [Test]
        public void TheUsersAreOfferedTheAccountsOfTheStandInsAccountTable()
        {
            // 049's controller reads the account codes through the account management service;
            // the stand-in answers its job accounting table (1001, 1002 and its row OTHER).
            var printer = DeviceControllerTest.StartStandInPrinterWithSoap(Model, out _, out var adaptorParams);
            try
            {
                InLauncherFolder(() =>
                {
                    // SetFeatureList and Create both run inside the launcher folder, so any model
                    // table they read comes from its conf folder.
                    adaptorParams.AdaptorSoapParams.SetFeatureList(Model);

                    var controller = BRAVALIAUserController.Create(new UserValue("Admin", ""), adaptorParams, Model, false, "dev-users");

                    // Each account's code is used as its name as well, and the table's OTHER row
                    // is offered as Other.
                    Assert.That(controller.GetAccountCodes().Select(a => (a.Code, a.Name)), Is.EqualTo(new[] { ("1001", "1001"), ("1002", "1002"), ("Other", "Other") }));
                });
            }
            finally
            {
                // Stopping in finally frees the printer even when the assertion fails.
                DeviceControllerTest.StopStandInPrinter(printer);
            }
        }

        [Test]
        public void TheModelTablesSayTheStandInKeepsDocumentBoxes()
        {
            // 065 searches the supported values of 7172 (2104324) for "Yes".
            var device = new DeviceAdaptorParams { IpAddress = "127.0.0.1", ModelName = Model, BrandName = DeviceController.GeneralController };
            var adaptorParams = new AdaptorParams(device);
            // SOAP is switched off, and no printer is started for this controller.
            adaptorParams.AdaptorSoapParams.IsUseSoap = false;

            // The result of property 2104324 must contain the text Yes.
            Assert.That(DeviceController.GetController(device.GetModelName(), adaptorParams, device.BrandName).GetStringProperty(2104324), Does.Contain("Yes"));
        }
    }
}
