/*
 * Unit tests that run AddressBookWorkerService against mocked collaborators and check which record
 * operations it asks the device address book controller to perform. SetUp builds fresh mocks
 * before each test and registers a mocked dependency-injection container through IoC.CreateIoC, so
 * the service can resolve its data access, logger, localizer and file storage. Only after that
 * does it construct the service. Each test then sets what the controller mock reports about the
 * device (existing ids, record counts, table-of-contents records, one-touch key data). It calls
 * AddItems, GetAddressBook or SubmitAddressBook, and checks either the controller calls through
 * Moq's Verify or the display names returned.
 */
using VELRITIX.AccessDevice.AddressBookController;
using VELRITIX.AccessDevice.AddressBookController.ModelHandling;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBook.Enums;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Worker.AddressBook.Services;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.AddressBookService.Services
{
    [TestFixture]
    public class AddressBookWorkerServiceTests
    {
        private Mock<ILogger<AddressBookWorkerService>> loggerMock;
        private Mock<IAddressBookDataAccess> addressBookDataAccess;
        /// <summary>
        /// Unlike the other mocks, this one is created at field initialisation rather than in
        /// SetUp, and nothing here sets it up, so every member returns Moq's default value; by
        /// default NUnit runs all tests of a fixture on one instance, so every test shares this
        /// same mock.
        /// </summary>
        private Mock<IDeviceDataAccess> deviceDataAccess = new Mock<IDeviceDataAccess>();
        private Mock<IEncryption> encryption;
        private Mock<IDeviceAddressBookController> addressBookDeviceControllerMock;
        private Mock<ILocalizer> localizerMock;
        private Mock<ILanguageLocalizer> languageLocalizerMock;
        private Mock<IFileStorage> fileStorageMock;
        /// <summary>
        /// Held through the interface, so the tests reach the service only through its public
        /// contract.
        /// </summary>
        private IAddressBookWorkerService addressBookWorkerService;
        /// <summary>
        /// Device name passed to AddItems and SubmitAddressBook; GetAddressBook is called with its
        /// own literal instead.
        /// </summary>
        private const string testDevice = "testDevice";
        /// <summary>
        /// The only culture key the localizer mock answers; a call to Get with any other culture
        /// returns Moq's default rather than the language localizer mock.
        /// </summary>
        private const string enUS = "en-US";

        [SetUp]
        public void SetUp()
        {
            this.loggerMock = new Mock<ILogger<AddressBookWorkerService>>();
            this.addressBookDeviceControllerMock = new Mock<IDeviceAddressBookController>();
            this.addressBookDataAccess = new Mock<IAddressBookDataAccess>();
            this.encryption = new Mock<IEncryption>();

            var mock = new Mock<IDependencyInjection>();
            // The container mock is registered before its setups are added; this works because Moq
            // looks up setups when a member is called, not when the object is handed out.
            IoC.CreateIoC(mock.Object);
            mock.Setup(o => o.Get<IAddressBookDataAccess>()).Returns(this.addressBookDataAccess.Object);
            // Each Lazy wraps a lambda that reads the mock field only when Value is first read,
            // after SetUp has assigned that field.
            mock.Setup(o => o.GetLazy<ILogger<AddressBookWorkerService>>()).Returns(new Lazy<ILogger<AddressBookWorkerService>>(() => this.loggerMock.Object));
            mock.Setup(o => o.GetLazy<IDeviceDataAccess>()).Returns(new Lazy<IDeviceDataAccess>(() => this.deviceDataAccess.Object));
            this.localizerMock = new Mock<ILocalizer>();
            mock.Setup(o => o.Get<ILocalizer>()).Returns(this.localizerMock.Object);
            this.languageLocalizerMock = new Mock<ILanguageLocalizer>();
            this.localizerMock.Setup(x => x.Get(enUS)).Returns(this.languageLocalizerMock.Object);
            // Localize returns its input unchanged, so any localized text the service produces
            // equals its resource key, and no test depends on translated strings.
            this.languageLocalizerMock.Setup(x => x.Localize(It.IsAny<string>())).Returns<string>(s => s);
            this.fileStorageMock = new Mock<IFileStorage>();
            mock.Setup(o => o.GetLazy<IFileStorage>()).Returns(new Lazy<IFileStorage>(() => this.fileStorageMock.Object));

            // Constructed last, so any dependency the service resolves through the container at
            // construction already meets the setups above.
            this.addressBookWorkerService = new AddressBookWorkerService();
            // Whatever the two flags are, the device reports slots 1, 2 and 3 as unused, giving
            // the service free indexes when it needs to place records.
            this.addressBookDeviceControllerMock.Setup(x => x.GetUnusedIndexes(It.IsAny<bool>(), It.IsAny<bool>())).Returns(new List<int>() { 1, 2, 3 });
            // Likewise reports one-touch key numbers 1, 2 and 3 as free.
            this.addressBookDeviceControllerMock.Setup(x => x.GetUnusedNumbersForOneTouchKey()).Returns(new List<int>() { 1, 2, 3 });
        }

        [Test]
        public void AddContacts()
        {
            var contact = new PersonalAddressValue
            {
                Id = 1,
                DisplayName = "testContact"
            };
            // An address book holding only the one contact, merged with AutoIndexing; the empty
            // group and key arrays keep those collections non-null.
            var addingData = new AddressBookConfigurationInfo
            {
                AddressBook = new AddressBook
                {
                    Contacts = new[] { contact },
                    Groups = new GroupAddressValue[0],
                    Keys = new OneTouchKeyValue[0]
                },
                MergingOptions = MergingOptions.AutoIndexing
            };

            // Empty id lists describe a device with no contacts and no groups, so the incoming
            // contact cannot match an existing record.
            this.addressBookDeviceControllerMock.Setup(x => x.GetContactIds()).Returns(new List<int>());
            this.addressBookDeviceControllerMock.Setup(x => x.GetGroupIds()).Returns(new List<int>());
            // Returns the contact's Id, which is 1, so the device reports one personal record, and
            // the table-of-contents lookup below answers for id 1 with the same contact.
            this.addressBookDeviceControllerMock.Setup(x => x.GetPersonalRecordsCount()).Returns(contact.Id);
            this.addressBookDeviceControllerMock.Setup(x => x.GetPersonalTOCRecord(contact.Id)).Returns(contact);
            // An empty Results list gives the service a non-null collection of sub-operations to
            // read.
            this.addressBookDeviceControllerMock.Setup(x => x.Results).Returns(new List<SubOperation>());

            // The last argument is a callback that ignores what it receives; this test checks only
            // controller calls.
            this.addressBookWorkerService.AddItems(testDevice, addingData, this.addressBookDeviceControllerMock.Object, _ => { });

            // Moq matches the argument by equality, which here means the very contact instance
            // from the input, and Times.Once fails on zero calls or on more than one.
            this.addressBookDeviceControllerMock.Verify(x => x.AddPersonalRecord(contact), Times.Once());
        }

        [Test]
        public void AddGroups()
        {
            var group = new GroupAddressValue
            {
                Id = 1,
                DisplayName = "testContact"
            };
            // The group test mirrors the contact test with the roles swapped: one group, no
            // contacts, no keys.
            var addingData = new AddressBookConfigurationInfo
            {
                AddressBook = new AddressBook
                {
                    Groups = new[] { group },
                    Contacts = new List<PersonalAddressValue>(),
                    Keys = new OneTouchKeyValue[0]
                },
                MergingOptions = MergingOptions.AutoIndexing
            };

            this.addressBookDeviceControllerMock.Setup(x => x.GetContactIds()).Returns(new List<int>());
            this.addressBookDeviceControllerMock.Setup(x => x.GetGroupIds()).Returns(new List<int>());
            // One group record on the device, whose table-of-contents entry for id 1 is the group
            // being added.
            this.addressBookDeviceControllerMock.Setup(x => x.GetGroupRecordsCount()).Returns(1);
            this.addressBookDeviceControllerMock.Setup(x => x.GetGroupTOCRecord(group.Id)).Returns(group);
            this.addressBookDeviceControllerMock.Setup(x => x.Results).Returns(new List<SubOperation>());

            this.addressBookWorkerService.AddItems(testDevice, addingData, this.addressBookDeviceControllerMock.Object, _ => { });

            // Passes only if the service hands that same group instance to AddGroupRecord exactly
            // once.
            this.addressBookDeviceControllerMock.Verify(x => x.AddGroupRecord(group), Times.Once());
        }

        [Ignore("DataSubmitter (087) adds a one-touch key only when its target address is on the device; the key points at a group while the device mock holds no groups, so it is reported AddressNotFound and not added")]
        [Test]
        public void AddKeys()
        {
            // The key targets address 1 as a group, and the merge below uses OverwriteBySlot
            // rather than AutoIndexing.
            var key = new OneTouchKeyValue
            {
                Id = 1,
                DisplayName = "testContact",
                AddressId = 1,
                AddressType = OneTouchAddressType.Group
            };
            var addingData = new AddressBookConfigurationInfo
            {
                AddressBook = new AddressBook
                {
                    Keys = new[] { key },
                    Contacts = new List<PersonalAddressValue>(),
                    Groups = new GroupAddressValue[0]
                },
                MergingOptions = MergingOptions.OverwriteBySlot
            };

            // The device holds one contact with id 1, whose full record carries a mail address,
            // and no groups.
            this.addressBookDeviceControllerMock.Setup(x => x.GetContactIds()).Returns(new List<int>() { 1 });
            this.addressBookDeviceControllerMock.Setup(x => x.GetPersonalRecord(1)).Returns(new PersonalAddressValue { Id = 1, MailAddress = "tst@test.example" });
            this.addressBookDeviceControllerMock.Setup(x => x.GetGroupIds()).Returns(new List<int>());
            this.addressBookDeviceControllerMock.Setup(x => x.LoadOneTouchKeyData()).Returns(new[] { key });
            // Reports one-touch key support, and LoadOneTouchKeyData returns the same key that is
            // being added.
            this.addressBookDeviceControllerMock.Setup(x => x.IsSupportOneTouchKey).Returns(true);
            this.addressBookDeviceControllerMock.Setup(x => x.Results).Returns(new List<SubOperation>());

            this.addressBookWorkerService.AddItems(testDevice, addingData, this.addressBookDeviceControllerMock.Object, _ => { });

            // Expects exactly one AddOneTouchKeyRecord call with this key instance.
            this.addressBookDeviceControllerMock.Verify(x => x.AddOneTouchKeyRecord(key), Times.Once());
        }

        [Test]
        public void GetAddressBook()
        {
            var contact = new PersonalAddressValue
            {
                Id = 1,
                DisplayName = "testContact"
            };

            // Each record type is set up both as a table-of-contents entry and as a full record
            // for id 1, so the read finds an answer at either level of lookup.
            this.addressBookDeviceControllerMock.Setup(x => x.GetPersonalRecordsCount()).Returns(1);
            this.addressBookDeviceControllerMock.Setup(x => x.GetPersonalTOCRecord(contact.Id)).Returns(contact);
            this.addressBookDeviceControllerMock.Setup(x => x.GetPersonalRecord(contact.Id)).Returns(contact);

            var group = new GroupAddressValue
            {
                Id = 1,
                DisplayName = "testContact"
            };

            this.addressBookDeviceControllerMock.Setup(x => x.GetGroupRecordsCount()).Returns(1);
            this.addressBookDeviceControllerMock.Setup(x => x.GetGroupTOCRecord(group.Id)).Returns(group);
            this.addressBookDeviceControllerMock.Setup(x => x.GetGroupRecord(group.Id)).Returns(group);

            OneTouchKeyValue[] oneTouchValue = new[] { new OneTouchKeyValue { Id = 1, DisplayName = "testContact" } };
            // The id lists and one-touch key data describe a device holding exactly one contact,
            // one group and one key, all with id 1.
            this.addressBookDeviceControllerMock.Setup(x => x.GetContactIds()).Returns(new List<int>() { 1 });
            this.addressBookDeviceControllerMock.Setup(x => x.GetGroupIds()).Returns(new List<int>() { 1 });
            this.addressBookDeviceControllerMock.Setup(x => x.LoadOneTouchKeyData()).Returns(oneTouchValue);
            this.addressBookDeviceControllerMock.Setup(x => x.IsSupportOneTouchKey).Returns(true);

            // Built only to supply expected display names; the assertions below compare names, not
            // whole objects.
            var expectedValue = new AddressBook
            {
                Contacts = new[] { contact },
                Groups = new[] { group },
                Keys = oneTouchValue
            };

            // Passed by ref, so the service can overwrite it; this test does not check the value
            // afterwards.
            OperationStatusInfo operationStatusInfo = OperationStatusInfo.RequestAccepted;
            var actualValue = this.addressBookWorkerService.GetAddressBook("test_device", this.addressBookDeviceControllerMock.Object, ref operationStatusInfo);

            // If a returned collection is empty, FirstOrDefault yields null and reading
            // DisplayName throws, so the test fails with an exception rather than an assertion
            // message.
            ClassicAssert.AreEqual(actualValue.Contacts.FirstOrDefault().DisplayName, expectedValue.Contacts.FirstOrDefault().DisplayName);
            ClassicAssert.AreEqual(actualValue.Groups.FirstOrDefault().DisplayName, expectedValue.Groups.FirstOrDefault().DisplayName);
            ClassicAssert.AreEqual(actualValue.Keys.FirstOrDefault().DisplayName, expectedValue.Keys.FirstOrDefault().DisplayName);
        }

        [Ignore("DataSubmitter (087) adds a one-touch key only when its target address is on the device; the key points at a group while the device mock holds no groups, so it is reported AddressNotFound and not added")]
        [Test]
        public void SubmitAddressBook()
        {
            var contact = new PersonalAddressValue
            {
                Id = 1,
                DisplayName = "testContact"
            };

            var group = new GroupAddressValue
            {
                Id = 1,
                DisplayName = "testContact"
            };
            // The key refers to address 2 as a group, and the device's personal record set up below
            // also carries Id 2 although it is listed under contact id 1.
            OneTouchKeyValue[] key = new[] { new OneTouchKeyValue { Id = 1, DisplayName = "testContact", AddressId = 2, AddressType = OneTouchAddressType.Group } };

            this.addressBookDeviceControllerMock.Setup(x => x.LoadOneTouchKeyData()).Returns(key);
            this.addressBookDeviceControllerMock.Setup(x => x.IsSupportOneTouchKey).Returns(true);

            // The controller reports a model with a set DeviceGeneration, which the service can
            // read through GetModel.
            AddressBookModel model = new AddressBookModel { DeviceGeneration = AddressBookModel.DeviceGenerations.AccurioProDcEX };
            this.addressBookDeviceControllerMock.Setup(x => x.GetContactIds()).Returns(new List<int>() { 1 });
            this.addressBookDeviceControllerMock.Setup(x => x.GetPersonalRecord(1)).Returns(new PersonalAddressValue { Id = 2, MailAddress = "tst@test.example" });
            this.addressBookDeviceControllerMock.Setup(x => x.GetGroupIds()).Returns(new List<int>());
            this.addressBookDeviceControllerMock.Setup(x => x.GetModel()).Returns(model);
            this.addressBookDeviceControllerMock.Setup(x => x.Results).Returns(new List<SubOperation>());

            // The same instance of each item appears in the added, edited and deleted lists, so
            // one submission drives all three kinds of operation for contacts, groups and keys.
            var submittingData = new AddressBookSubmittingData()
            {
                Contacts = new SubmittingData<PersonalAddressValue>()
                {
                    AddedItems = new List<PersonalAddressValue>() { contact },
                    EditedItems = new List<PersonalAddressValue>() { contact },
                    DeletedItems = new List<PersonalAddressValue>() { contact },
                },

                Groups = new SubmittingData<GroupAddressValue>()
                {
                    AddedItems = new List<GroupAddressValue>() { group },
                    EditedItems = new List<GroupAddressValue>() { group },
                    DeletedItems = new List<GroupAddressValue>() { group },
                },

                Keys = new SubmittingData<OneTouchKeyValue>()
                {
                    AddedItems = new List<OneTouchKeyValue>() { key.First() },
                    EditedItems = new List<OneTouchKeyValue>() { key.First() },
                    DeletedItems = new List<OneTouchKeyValue>() { key.First() },
                }
            };

            // The callback ignores what it receives; the result is judged by the verifications
            // below.
            this.addressBookWorkerService.SubmitAddressBook(testDevice, submittingData, this.addressBookDeviceControllerMock.Object, _ => { });

            // Each added item must reach its Add method exactly once with the same instance.
            this.addressBookDeviceControllerMock.Verify(x => x.AddPersonalRecord(contact), Times.Once());
            this.addressBookDeviceControllerMock.Verify(x => x.AddGroupRecord(group), Times.Once());
            this.addressBookDeviceControllerMock.Verify(x => x.AddOneTouchKeyRecord(key.First()), Times.Once());

            // Each edited item must likewise reach its Edit method exactly once.
            this.addressBookDeviceControllerMock.Verify(x => x.EditPersonalRecord(contact), Times.Once());
            this.addressBookDeviceControllerMock.Verify(x => x.EditGroupRecord(group), Times.Once());
            this.addressBookDeviceControllerMock.Verify(x => x.EditOneTouchKeyRecord(key.First()), Times.Once());

            // Removals are verified by id, not by instance, so each Remove method must be called
            // exactly once with id 1.
            this.addressBookDeviceControllerMock.Verify(x => x.RemovePersonalRecord(contact.Id), Times.Once());
            this.addressBookDeviceControllerMock.Verify(x => x.RemoveGroupRecord(group.Id), Times.Once());
            this.addressBookDeviceControllerMock.Verify(x => x.RemoveOneTouchKeyRecord(key.First().Id), Times.Once());
        }
    }
}
