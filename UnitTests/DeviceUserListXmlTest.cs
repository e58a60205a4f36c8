/*
 * Round-trip tests for the device user list XML. A fixed model with two users and one simple login
 * is written by XmlUserReader.Write or DeviceUserListImporter.BuildDocument, read back into a
 * fresh SubmitModel, and checked field by field by AssertReadBack. Before each test, SetUp sets
 * the environment variable named for the DES helper's password and rebuilds the IoC container. Two
 * further tests give a hand-written older-layout document to both readers, and check that a file
 * written with an empty model name and false carries no ModelName and reads every user as allowed
 * to fax.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using NUnit.Framework;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using UserXmlImport;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The device user list file of 094: users and simple logins written by XmlUserWriter read back
    /// through the first commit's XmlUserReader (and its twin DeviceUserListImporter) with the same
    /// values. Passwords are protected in the model, plain in the file, protected again on reading.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DeviceUserListXmlTest
    {
        /// <summary>
        /// Both helpers are shared by all tests and differ only in the boolean given to the
        /// constructor. Model passwords are made with Protector and checked after reading with
        /// Unprotector.
        /// </summary>
        private static readonly EncryptionDesHelper Protector = new EncryptionDesHelper(true);
        private static readonly EncryptionDesHelper Unprotector = new EncryptionDesHelper(false);

        /// <summary>
        /// Environment variables and the static IoC container are process-wide, so this reset
        /// before every test depends on the fixture being NonParallelizable.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            Environment.SetEnvironmentVariable("OBROVIK_SECRET_DesHelperPassword", "device-user-list-test");
            var services = new ServiceCollection();
            services.AddLogging();
            // Replaces whatever container an earlier test left with one that holds only logging.
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
        }

        /// <summary>
        /// Builds the model every round trip starts from: an administrator with nearly every field
        /// set, a plain user with only a few, and one simple login pointing at the second user. The
        /// administrator's password contains an ampersand and angle brackets, which XML must
        /// escape, so recovering it checks that such characters survive writing and reading.
        /// </summary>
        private static SubmitModel CreateModel()
        {
            var admin = new EditDeviceUser
            {
                UserLogin = "admin1",
                UserName = "Admin One",
                UserNameKana = "kana",
                UserPassword = Protector.Protect("secret & <pass>", true),
                UserEmail = "admin1@example.test",
                UserAuthType = "Local",
                UserDomainName = "",
                UserGroupId = 3,
                IsLDAPEnabled = 1,
                AllowAdministratorAccess = true,
                UserAccountId = "12",
                UserLanguage = "en",
                DefaultScreen = "Copy",
                DefaultScreenForSendFax = "Fax",
                DefaultAddressBook = "Machine",
                IdCardInformation = "CARD42",
                RestrPrintBlackAndWhite = true,
                RestrFaxTX = false,
                RestrSend = true,
                RestrDuplex = DuplexRestriction.Permit2SidedOnly,
                RestrCombine = CombineRestriction.Permit4in1only,
                RestrEcoPrint = EcoPrintRestriction.PermitEcoPrintOnly,
            };
            // No password is set here, so AssertReadBack expects an empty string back for this
            // user. The user carries UserAccountCode rather than UserAccountId, and two power-user
            // flags, one true and one false.
            var user = new EditDeviceUser
            {
                UserLogin = "user2",
                UserName = "User Two",
                AllowAdministratorAccess = false,
                UserAccountCode = "Sales",
                RestrFaxTX = false,
                RestrDuplex = DuplexRestriction.Off,
                RestrCombine = CombineRestriction.Off,
                RestrEcoPrint = EcoPrintRestriction.Off,
                PwrUserAddressBook = true,
                PwrUserNetworkSetting = false,
            };
            // The login password is protected the same way as the users' passwords and is compared
            // only after Unprotect.
            var login = new SimpleLoginValue
            {
                Id = 4,
                IconId = 7,
                Name = "Quick",
                AuthenticationMode = AuthenticationType.Network,
                LoginUserName = "user2",
                LoginPassword = Protector.Protect("pw", true),
                PasswordLogin = true,
            };

            // Users go in NewUsers and the login in AddValues, the same lists AssertReadBack takes
            // from the read model.
            return new SubmitModel
            {
                SubmitUserModel = new SubmitUserModel { NewUsers = new List<EditDeviceUser> { admin, user } },
                SubmitSimpleLoginKeyModel = new SubmitSimpleLoginKeyModel { AddValues = new List<SimpleLoginValue> { login } },
            };
        }

        /// <summary>
        /// Checks a read model against CreateModel. Users must come back in written order, admin1
        /// first, because the later checks index users[0] and users[1]. Passwords are compared
        /// after Unprotect rather than as stored strings, so a password protected afresh on reading
        /// still matches.
        /// </summary>
        private static void AssertReadBack(SubmitModel read)
        {
            var users = read.SubmitUserModel.NewUsers;
            Assert.That(users.Select(u => u.UserLogin), Is.EqualTo(new[] { "admin1", "user2" }));

            var admin = users[0];
            Assert.That(admin.UserName, Is.EqualTo("Admin One"));
            Assert.That(admin.UserNameKana, Is.EqualTo("kana"));
            Assert.That(Unprotector.Unprotect(admin.UserPassword), Is.EqualTo("secret & <pass>"));
            Assert.That(admin.UserEmail, Is.EqualTo("admin1@example.test"));
            Assert.That(admin.UserAuthType, Is.EqualTo("Local"));
            Assert.That(admin.UserGroupId, Is.EqualTo(3));
            Assert.That(admin.IsLDAPEnabled, Is.EqualTo(1));
            Assert.That(admin.AllowAdministratorAccess, Is.True);
            Assert.That(admin.UserAccountId, Is.EqualTo("12"));
            Assert.That(admin.UserLanguage, Is.EqualTo("en"));
            Assert.That(admin.DefaultScreen, Is.EqualTo("Copy"));
            Assert.That(admin.DefaultScreenForSendFax, Is.EqualTo("Fax"));
            Assert.That(admin.DefaultAddressBook, Is.EqualTo("Machine"));
            Assert.That(admin.IdCardInformation, Is.EqualTo("CARD42"));
            Assert.That(admin.RestrPrintBlackAndWhite, Is.True);
            // RestrPrintFullColor was never set on the administrator, so its default false has to
            // survive the round trip.
            Assert.That(admin.RestrPrintFullColor, Is.False);
            Assert.That(admin.RestrFaxTX, Is.False);
            Assert.That(admin.RestrSend, Is.True);
            Assert.That(admin.RestrDuplex, Is.EqualTo(DuplexRestriction.Permit2SidedOnly));
            Assert.That(admin.RestrCombine, Is.EqualTo(CombineRestriction.Permit4in1only));
            Assert.That(admin.RestrEcoPrint, Is.EqualTo(EcoPrintRestriction.PermitEcoPrintOnly));

            var user = users[1];
            Assert.That(user.AllowAdministratorAccess, Is.False);
            Assert.That(user.UserAccountCode, Is.EqualTo("Sales"));
            // The second user was written without a password, and the test expects an empty string
            // rather than null.
            Assert.That(user.UserPassword, Is.Empty);
            Assert.That(user.PwrUserAddressBook, Is.True);
            Assert.That(user.PwrUserNetworkSetting, Is.False);
            Assert.That(user.RestrDuplex, Is.EqualTo(DuplexRestriction.Off));

            // Single() also fails the test if the login was lost or written twice.
            var login = read.SubmitSimpleLoginKeyModel.AddValues.Single();
            Assert.That(login.Id, Is.EqualTo(4));
            Assert.That(login.IconId, Is.EqualTo(7));
            Assert.That(login.Name, Is.EqualTo("Quick"));
            Assert.That(login.AuthenticationMode, Is.EqualTo(AuthenticationType.Network));
            Assert.That(login.LoginUserName, Is.EqualTo("user2"));
            Assert.That(Unprotector.Unprotect(login.LoginPassword), Is.EqualTo("pw"));
            Assert.That(login.PasswordLogin, Is.True);
        }

        [Test]
        public void UsersWrittenByTheWriterReadBackThroughXmlUserReader()
        {
            var reader = new XmlUserReader();
            // Write returns a pair: the file name as Key and the XDocument as Value. Here it is
            // called with the model name Model-A and true.
            var file = reader.Write(CreateModel(), "Model-A", true);

            Assert.That(file.Key, Is.EqualTo("DeviceUserList.xml"));
            // The root name identifies the v5.2 layout that includes simple logins.
            Assert.That(file.Value.Root.Name.LocalName, Is.EqualTo("DeviceUserList_v5_2_SimpleLogins"));

            var read = new SubmitModel();
            // Read returns true on success and fills the model it is given.
            Assert.That(reader.Read(file.Value, read), Is.True);
            AssertReadBack(read);
        }

        [Test]
        public void TheZipServiceImporterReadsBackWhatItBuilds()
        {
            var importer = new DeviceUserListImporter();
            // BuildDocument and ValidateDocument take the places of Write and Read, and the same
            // AssertReadBack must pass, so the two paths have to stay in step.
            var file = importer.BuildDocument(CreateModel(), "Model-A", true);

            var read = new SubmitModel();
            Assert.That(importer.ValidateDocument(file.Value, read), Is.True);
            AssertReadBack(read);
        }

        [Test]
        public void AnOlderListIsReadWithTheGroupOfItsUsers()
        {
            // The element-per-field layout of lists before v5.2, read by both readers.
            var file = System.Xml.Linq.XDocument.Parse("<DeviceUserList><UserValue><UserLogin value=\"jsmith\"/><UserName value=\"John Smith\"/><UserGroupID value=\"3\"/></UserValue></DeviceUserList>");

            var read = new SubmitModel();
            Assert.That(new XmlUserReader().Read(file, read), Is.True);
            var imported = new SubmitModel();
            Assert.That(new DeviceUserListImporter().ValidateDocument(file, imported), Is.True);

            // Runs the same expectation over the results of both readers.
            foreach (var users in new[] { read.SubmitUserModel.NewUsers, imported.SubmitUserModel.NewUsers })
            {
                Assert.That(users.Select(u => (u.UserLogin, u.UserName, u.UserGroupId)), Is.EqualTo(new[] { ("jsmith", "John Smith", 3) }));
            }
        }

        [Test]
        public void WithoutAFaxBoardTheFaxRestrictionIsLeftOutAndReadsAsAllowed()
        {
            // Written with an empty model name and false. The administrator was built with
            // RestrFaxTX false, yet every user must read back with it true: the restriction is
            // absent from the file, and absence reads as allowed. Read's return value is not
            // checked here.
            var file = new XmlUserReader().Write(CreateModel(), string.Empty, false);

            var read = new SubmitModel();
            new XmlUserReader().Read(file.Value, read);

            Assert.That(file.Value.Root.Attribute("ModelName"), Is.Null);
            Assert.That(read.SubmitUserModel.NewUsers.All(u => u.RestrFaxTX), Is.True);
        }
    }
}
