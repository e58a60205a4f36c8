/*
 * Drives AddressBookWorkerService.SubmitAddressBook against mocked IDeviceAddressBookController
 * objects and checks both the stored address book and the sub-operations reported. It also checks
 * that a SOAP-backed controller's contact id list ignores queued adds, that the BRAVALIA value
 * conversions round-trip, and that a SOAP enumeration answer can be parsed. One database is
 * created for the whole fixture. The container reached through IoC.Instance() is rebuilt before
 * each test, so every test gets fresh singletons over that same database. The submit tests use
 * different device ids ("dev-1", "dev-2"), which keeps their stored books apart.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using NUnit.Framework;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.AddressBookController;
using VELRITIX.AccessDevice.AddressBookController.BRAVALIA;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBook.Enums;
using VELRITIX.Worker.AddressBook.Services;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The address books read from a device: 087's worker service over 034's device controller (a
    /// stand-in, reading a device needs a printer), and a device's SOAP answer as 017's SOAP client
    /// reads it for 035.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class AddressBookWorkerTest
    {
        /// <summary>
        /// Static so the value written once in CreateDatabase is still there for every SetUp's
        /// AppSettings lambda.
        /// </summary>
        private static string connectionString;

        /// <summary>
        /// NUnit runs this before any SetUp, so connectionString is filled before the first
        /// container is built.
        /// </summary>
        [OneTimeSetUp]
        public void CreateDatabase()
        {
            connectionString = TestDatabase.Create("ndmdb_ab");
        }

        /// <summary>
        /// Registers a NullLogger for every ILogger&lt;T&gt;, AppSettings pointing at the fixture's
        /// database, the address book data access the worker stores into, and a FeatureManager as
        /// the feature state provider.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            // The book read is stored by the program's data access, in Firebird (a database of this fixture's own).
            IoC.CreateIoC(InversionOfControl.Instance(new ServiceCollection().AddSingleton(typeof(ILogger<>), typeof(NullLogger<>))
                .Configure<AppSettings>(settings => { settings.DatabaseSettings = TestDatabase.Settings; settings.ConnectionString = connectionString; })
                .AddSingleton<IAddressBookDataAccess, VELRITIX.DataAccess.Data.AddressBook.AddressBookDataAccess>()
                .AddSingleton<IFeatureStateProvider>(new FeatureManager("OBROVIK", FeatureSet.Standard, Brand.KYO, Enumerable.Empty<SysCapability>())).BuildServiceProvider()));
        }

        /// <summary>
        /// The worker submits Ann into the free slot 1, reloads the device and stores what it
        /// reads. This test checks that it then reports OK and that the stored book holds Ann and
        /// the group that names her.
        /// </summary>
        [Test]
        public void AContactSubmittedIsReportedDoneAndReadBackFromTheDevice()
        {

            // The controller reports each item it submitted, a done one with Success, and answers
            // from what it has loaded from the device.
            var ann = new PersonalAddressValue { Id = 1, DisplayName = "Ann", MailAddress = "ann@example.invalid" };
            // Counts read this through lambdas, so they return 0 before LoadDataViaCallBack(null)
            // and 1 after it; records exist only once the device has been reloaded.
            var loaded = 0;
            // With DefaultValue.Empty, members that are not set up and return arrays or
            // enumerables give empty ones.
            var device = new Mock<IDeviceAddressBookController> { DefaultValue = DefaultValue.Empty };
            // The one sub-operation the controller reports: the add of contact 1, "Ann", done with
            // Success.
            device.Setup(c => c.Results).Returns(new List<SubOperation> { new SubOperation(SubOperationType.AddContact, OperationStatusInfo.Success, 1, "Ann") });
            // Matches only the call with both arguments true; slot 1 is the room the added contact
            // takes.
            device.Setup(c => c.GetUnusedIndexes(true, true)).Returns(new List<int> { 1 });
            // Matches only a null callback; this call flips the counter the two Count setups
            // return.
            device.Setup(c => c.LoadDataViaCallBack(null)).Callback(() => loaded = 1);
            device.Setup(c => c.GetPersonalRecordsCount()).Returns(() => loaded);
            device.Setup(c => c.GetPersonalTOCRecord(1)).Returns(ann);
            device.Setup(c => c.GetPersonalRecord(1)).Returns(ann);
            // IdMail lists contact id 1, so after the read-back the joined string is "1".
            var team = new GroupAddressValue { Id = 2, DisplayName = "Team", IdMail = new[] { 1 } };
            device.Setup(c => c.GetGroupRecordsCount()).Returns(() => loaded);
            // The group's TOC entry is at position 1, while its full record is keyed by the
            // group's Id 2.
            device.Setup(c => c.GetGroupTOCRecord(1)).Returns(team);
            device.Setup(c => c.GetGroupRecord(2)).Returns(team);

            // Every part gets arrays, empty where nothing changes. Only Contacts.AddedItems
            // carries Ann.
            var data = new AddressBookSubmittingData
            {
                Contacts = new SubmittingData<PersonalAddressValue> { AddedItems = new[] { ann }, EditedItems = new PersonalAddressValue[0], DeletedItems = new PersonalAddressValue[0] },
                Groups = new SubmittingData<GroupAddressValue> { AddedItems = new GroupAddressValue[0], EditedItems = new GroupAddressValue[0], DeletedItems = new GroupAddressValue[0] },
                Keys = new SubmittingData<OneTouchKeyValue> { AddedItems = new OneTouchKeyValue[0], EditedItems = new OneTouchKeyValue[0], DeletedItems = new OneTouchKeyValue[0] },
            };
            // The progress callback discards reports; only the returned result is checked.
            var result = new AddressBookWorkerService().SubmitAddressBook("dev-1", data, device.Object, progress => { });

            // 087's worker controller takes OK for a done submit.
            Assert.That(result.OperationStatusInfo, Is.EqualTo(OperationStatusInfo.OK));
            // Read from the same database through the container SetUp built, not from the mock.
            var stored = IoC.Instance().Get<IAddressBookDataAccess>().GetAddressBook("dev-1");
            Assert.That(stored.Contacts, Has.Exactly(1).Matches<PersonalAddressValue>(c => c.DisplayName == "Ann"));
            // Projects each group to (Id, name, joined IdMail), so the check covers group count,
            // order and membership in one comparison.
            Assert.That(stored.Groups.Select(g => (g.Id, g.DisplayName, string.Join(",", g.IdMail))), Is.EqualTo(new[] { (2, "Team", "1") }));
        }

        /// <summary>
        /// With no free slot, the add of Ann fails. The group edit still reaches the device. The
        /// key naming Ann is reported but not linked, and the group edit adds no entry to the
        /// results.
        /// </summary>
        [Test]
        public void AGroupAndAKeyNamingANewContactTheDeviceHasNoSlotForAreStillSubmitted()
        {
            // The device has no free slot, so the new contact Ann (-1) is rejected; the edited
            // group and the new key that name her still go on, the key reported as not found.
            var results = new List<SubOperation>();
            var device = new Mock<IDeviceAddressBookController> { DefaultValue = DefaultValue.Empty };
            // Results always returns this one list, so entries the service adds through the
            // controller are visible to the assertion below.
            device.Setup(c => c.Results).Returns(results);
            // No unused index, which makes the AddContact entry MaxIdReached.
            device.Setup(c => c.GetUnusedIndexes(true, true)).Returns(new List<int>());
            // Key support is on and number 1 is free, so the key add is attempted rather than
            // skipped.
            device.Setup(c => c.IsSupportOneTouchKey).Returns(true);
            device.Setup(c => c.GetUnusedNumbersForOneTouchKey()).Returns(new List<int> { 1 });
            device.Setup(c => c.GetContactIds()).Returns(new List<int>());
            // Group 2 is known to the device while no contact id is, so the edit targets an
            // existing group and Ann stays unknown.
            device.Setup(c => c.GetGroupIds()).Returns(new List<int> { 2 });
            // The negative id -1 points at the not-yet-added contact, as does the key's AddressId
            // below.
            var team = new GroupAddressValue { Id = 2, DisplayName = "Team", IdMail = new[] { -1 } };
            var data = new AddressBookSubmittingData
            {
                Contacts = new SubmittingData<PersonalAddressValue> { AddedItems = new[] { new PersonalAddressValue { Id = -1, DisplayName = "Ann", MailAddress = "ann@example.invalid" } }, EditedItems = new PersonalAddressValue[0], DeletedItems = new PersonalAddressValue[0] },
                Groups = new SubmittingData<GroupAddressValue> { AddedItems = new GroupAddressValue[0], EditedItems = new[] { team }, DeletedItems = new GroupAddressValue[0] },
                Keys = new SubmittingData<OneTouchKeyValue> { AddedItems = new[] { new OneTouchKeyValue { Id = -3, DisplayName = "Ann's key", AddressId = -1, AddressType = OneTouchAddressType.EMAIL } }, EditedItems = new OneTouchKeyValue[0], DeletedItems = new OneTouchKeyValue[0] },
            };
            // The returned result is not checked; the outcome is read from the mock and the shared
            // results list.
            new AddressBookWorkerService().SubmitAddressBook("dev-2", data, device.Object, progress => { });

            // Checks that EditGroupRecord was called with team even though its member -1 was never
            // created.
            device.Verify(c => c.EditGroupRecord(team));
            // Exactly two entries, in this order: the contact add with MaxIdReached, then the key
            // add with AddressNotFound.
            Assert.That(results.Select(r => (r.Type, r.StatusInfo)), Is.EqualTo(new[] { (SubOperationType.AddContact, OperationStatusInfo.MaxIdReached), (SubOperationType.AddOneTouchKey, OperationStatusInfo.AddressNotFound) }));
        }

        [Test]
        public void TheStandInsContactIdsAreListedWhileAContactAddIsQueued()
        {
            // 034's controller for the stand-in printer (SOAP) lists the ids of the contacts it
            // has read, whatever adds are queued for the next submit.
            const string model = "Stand-in Printer 4000";
            // The helper returns the device and its adaptor parameters as out values; the finally
            // block stops the printer even when an assertion throws.
            var printer = DeviceControllerTest.StartStandInPrinterWithSoap(model, out var device, out var adaptorParams);
            try
            {
                DeviceUsersTest.InLauncherFolder(() =>
                {
                    // The feature list is set for the same model name the printer was started
                    // with, before a controller is created from adaptorParams.
                    adaptorParams.AdaptorSoapParams.SetFeatureList(model);
                    var controller = DeviceAddressBookController.GetNecessaryController(device, adaptorParams);
                    controller.LoadDataViaCallBack(null);
                    // Ids are captured after the load, so the comparison below isolates the effect
                    // of the queued add.
                    var ids = controller.GetContactIds();
                    controller.AddPersonalRecord(new PersonalAddressValue { Id = -1, DisplayName = "Ann", MailAddress = "ann@example.invalid" });
                    // An unsent add with id -1 must leave the listed ids unchanged.
                    Assert.That(controller.GetContactIds(), Is.EqualTo(ids));
                });
            }
            finally
            {
                DeviceControllerTest.StopStandInPrinter(printer);
            }
        }

        [Test]
        public void AContactsFaxAndInternetFaxSettingsGoToTheDeviceAndComeBackAsSet()
        {
            // 034's SOAP path sends a contact's settings as the device's values and reads them
            // back into the values the contact's ranges allow (fax speed 0..2, send mode 0..1).
            Assert.That(DeviceAddressBookBRAVALIAController.ConvertFaxStartSpeedToInt(PersonalAddressValue.FaxStartSpeed.BPS_33600), Is.EqualTo(33600));
            // Speeds map to their bits-per-second integer and back: 33600 for BPS_33600, and 14400
            // gives BPS_14400.
            Assert.That(DeviceAddressBookBRAVALIAController.ConvertIntToFaxStartSpeed(14400), Is.EqualTo(PersonalAddressValue.FaxStartSpeed.BPS_14400));
            // Each pair converts a value to the device type and back, so equality shows that both
            // directions agree for that value.
            Assert.That(DeviceAddressBookBRAVALIAController.ConvertSENDINGMODETYPEToIFaxSENDINGMode(
                DeviceAddressBookBRAVALIAController.ConvertIFaxSENDINGModeToSENDING_MODE_TYPE(PersonalAddressValue.SENDINGMODETYPE.DIRECT_SMTP)), Is.EqualTo(PersonalAddressValue.SENDINGMODETYPE.DIRECT_SMTP));
            Assert.That(DeviceAddressBookBRAVALIAController.ConvertIFAX_IMAGE_FILE_FORMAT_TYPEToIFaxFileFormat(
                DeviceAddressBookBRAVALIAController.ConvertIFaxFileFormatToIFAX_IMAGE_FILE_FORMAT_TYPE(PersonalAddressValue.IFaxFileFormat.TIFF_MMR)), Is.EqualTo(PersonalAddressValue.IFaxFileFormat.TIFF_MMR));
        }

        [Test]
        public void ADevicesEnumerationAnswerIsRead()
        {
            // A device's answer to create_individual_address_book_account_information_enumeration,
            // in the service's namespace, as 017's SOAP client reads it (an anonymous type's root).
            var answer = "<env:Envelope xmlns:env=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:ns1=\"" + AddressBookIndividualService.@namespace + "\"><env:Body>" +
                "<ns1:create_individual_address_book_account_information_enumerationResponse><ns1:result>OK</ns1:result><ns1:enumeration>7</ns1:enumeration>" +
                "</ns1:create_individual_address_book_account_information_enumerationResponse></env:Body></env:Envelope>";
            var type = typeof(create_individual_address_book_account_information_enumerationResponse);
            // The parser's output stream is what XmlSerializer then deserializes into the response
            // type.
            var parser = new SoapResponseParser(new MemoryStream(Encoding.UTF8.GetBytes(answer)), type, null, false, null);
            var response = (create_individual_address_book_account_information_enumerationResponse)new XmlSerializer(type).Deserialize(parser.OutputStream());

            // Both fields are compared at once: result OK and enumeration 7.
            Assert.That((response.result, response.enumeration), Is.EqualTo((RESULT_CODE_TYPE.OK, 7)));
        }
    }
}
