/*
 * Exercises job accounting at three levels. The device tests build an account controller for the
 * base fixture's SNMP printer on a loopback port, with a Moq store in the static IoC. They drive
 * the worker service to add, list and delete accounts, then read the security lock back over SNMP.
 * The database tests each create a named database seeded with accounts 1001 and 1002 and check
 * folders, views and searches through the data access and JobAccountingService. The remaining
 * tests check model-table flags, settings sections and the values shown for device settings.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Lextm.SharpSnmpLib.Messaging;
using Moq;
using NUnit.Framework;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.AccountController;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.JobAccounting;
using VELRITIX.Manager.JobAccounting.Services;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.JobAccounting;
using VELRITIX.Utility.DomainModel.JobAccounting.ViewModels.Node;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;
using VELRITIX.Utility.DomainModel.JobAccounting.Values;
using VELRITIX.Utility.DomainModel.JobAccounting.ViewModels;
using VELRITIX.Worker.JobAccounting.Helper;
using VELRITIX.Worker.JobAccounting.Services;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// Job accounting: the accounts of the stand-in printer (stubs/Printer, SNMP v2c on a free
    /// loopback port) through 033's controller, made from the model table and the account object
    /// map of Conf/, as 102's worker service adds, lists and deletes them (its store a stand-in
    /// here); and the account views of 052 in a database of this fixture's own.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class JobAccountingTest : StandInPrinterFixture
    {
        [Test]
        public void AnAccountIsAddedListedWithItsCountersAndDeleted()
        {
            // The tuple is deconstructed, and the provider is put under using so it is disposed
            // when the test ends.
            var (provider, controller) = StandInAccountController("dev-1");
            using var serviceProvider = provider;
            var worker = new JobAccountingWorkerService();
            // Status is passed by ref to every worker call, so the single assertion at the end
            // sees whatever those calls leave in it.
            var status = OperationStatusInfo.NoError;
            // As the worker's controller makes an account of the request.
            var account = new DeviceAccountProperties(AccountController.GetDeviceModel(StandInModel), false, false)
                .GetAccountsValue(new UiAccountProp { Id = "2001", Values = new Dictionary<int, string> { [4353] = "2001" } });

            // The settings read here are handed to both list reads that follow.
            var settings = worker.GetDeviceAccountSettings("dev-1", controller, ref status);
            worker.ProcessDeviceAccounts(OperationType.JobAccountingAddDeviceAccounts, new[] { account }, controller, ref status);
            var added = worker.GetDeviceAccountList("dev-1", settings, controller, ref status).Accounts;
            worker.ProcessDeviceAccounts(OperationType.JobAccountingRemoveDeviceAccounts, new[] { account }, controller, ref status);
            var left = worker.GetDeviceAccountList("dev-1", settings, controller, ref status).Accounts;

            // What 065's supported functionality asks of the model table.
            Assert.That(AccountController.CheckSupportedModel(StandInModel), Is.True);
            Assert.That(status, Is.EqualTo(OperationStatusInfo.NoError));
            // The comparison is ordered. The three accounts already on the printer come first with
            // their counters, for example 1001 with 120 in total and 45 in full colour, and the
            // added 2001 comes last with zero counters.
            Assert.That(added.Select(a => (a.AccountID, a.Count_PrinterTotal, a.Count_PrinterFullColor)),
                Is.EqualTo(new[] { ("Other", 7, 2), ("1001", 120, 45), ("1002", 30, 0), ("2001", 0, 0) }));
            // After the removal, only the three accounts that were there before the add remain.
            Assert.That(left.Select(a => a.AccountID), Is.EqualTo(new[] { "Other", "1001", "1002" }));
        }

        /// <summary>
        /// 102's reads of the account settings and of the account list each unlock the stand-in's
        /// account security (kmGroupSecurityLock_index) with the accounting login; each locks it
        /// again (15 'F's) once read.
        /// </summary>
        [Test]
        public void TheAccountSecurityIsLockedAgainAfterTheSettingsAndTheAccountListAreRead()
        {
            var (provider, controller) = StandInAccountController("dev-2");
            using var serviceProvider = provider;
            var worker = new JobAccountingWorkerService();
            var status = OperationStatusInfo.NoError;

            var settings = worker.GetDeviceAccountSettings("dev-2", controller, ref status);
            // The lock is read between the two worker calls, so the first value reflects the
            // settings read alone and the second reflects the list read.
            var afterSettings = AccountSecurityLock();
            worker.GetDeviceAccountList("dev-2", settings, controller, ref status);

            Assert.That(status, Is.EqualTo(OperationStatusInfo.NoError));
            Assert.That((afterSettings, AccountSecurityLock()), Is.EqualTo(("FFFFFFFFFFFFFFF", "FFFFFFFFFFFFFFF")));
        }

        /// <summary>
        /// This name is used both as the key for model-table lookups and as the adaptor's
        /// ModelName.
        /// </summary>
        private const string StandInModel = "Stand-in Printer 4000";

        /// <summary>
        /// 033's account controller of the stand-in for <paramref name="deviceId"/>, and the provider
        /// through which 102's worker finds its store: a stand-in taking every refresh of that device.
        /// </summary>
        private (ServiceProvider Provider, IAccountController Controller) StandInAccountController(string deviceId)
        {
            // Both setups match only this device id with false flags. Any other call falls back to
            // Moq's default, which is false for these bool methods.
            var store = new Mock<IJobAccountingDataAccess>();
            store.Setup(s => s.RefreshDeviceAccountSettings(deviceId, false, It.IsAny<AccountsDeviceValue>())).Returns(true);
            store.Setup(s => s.RefreshDeviceAccountList(deviceId, It.IsAny<AccountsListValue>(), false, false, false, false, It.IsAny<decimal>())).Returns(true);
            var services = new ServiceCollection();
            // Registering the open generic means every ILogger<T> the code resolves is a
            // NullLogger<T>.
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            services.AddSingleton(store.Object);
            var provider = services.BuildServiceProvider();
            // Installing this provider replaces whatever container an earlier test left in the
            // static IoC.
            IoC.CreateIoC(InversionOfControl.Instance(provider));

            // SNMP v1/v2 on loopback through the general controller, with "public" as both read
            // and write community, a timeout of 2 and one retry.
            var device = new DeviceAdaptorParams
            {
                IpAddress = "127.0.0.1", ModelName = StandInModel, BrandName = DeviceController.GeneralController,
                IsUseSnmpv1v2 = true, ReadCommunity = "public", WriteCommunity = "public", SnmpTimeout = 2, SnmpRetries = 1
            };
            var adaptorParams = new AdaptorParams(device);
            // The inherited _port overrides the default SNMP port, so requests reach the fixture's
            // printer.
            adaptorParams.AdaptorSnmpParams.Port = _port;
            // SOAP is switched off, so the controller is configured with SNMP only.
            adaptorParams.AdaptorSoapParams.IsUseSoap = false;
            return (provider, AccountController.GetController(adaptorParams, StandInModel, deviceId));
        }

        /// <summary>The stand-in's kmGroupSecurityLock_index (033's Conf/AccountSnmpOids.xml), read over SNMP v2c.</summary>
        private string AccountSecurityLock() =>
            new Lextm.SharpSnmpLib.Messaging.GetRequestMessage(1, Lextm.SharpSnmpLib.VersionCode.V2, new Lextm.SharpSnmpLib.OctetString("public"),
                    [new Lextm.SharpSnmpLib.Variable(new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1347.43.99.4.1.2"))])
                .GetResponse(5000, new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, _port)).Variables()[0].Data.ToString();

        [Test]
        public void AFolderAndAFixedViewAtTheRootAreStoredAndListedWithTheViewsAccounts()
        {
            // Each test uses its own database name, so no test sees another test's folders or
            // views.
            var accounts = Accounts("ndmdb_ja");

            // A null parent puts the folder at the root.
            var folderId = accounts.AddFolder("Office", null);
            // The second argument is the parent folder id; 0 here places the view at the root,
            // beside the new folder.
            var viewId = accounts.AddView(new StaticViewModel { Name = "Sales", Columns = new[] { AccountColumnsTypes.AccountId }, AccountsIds = new[] { "1001" } }, 0);

            Assert.That(viewId, Is.Not.Null);
            // The expected root listing is the built-in "All accounts" folder with id 1, then
            // Office, then Sales, with the ids returned by the two add calls.
            Assert.That(accounts.GetFolders().Select(n => (n.GetType(), n.Name, n.Id)),
                Is.EqualTo(new[] { (typeof(FolderNode), "All accounts", 1), (typeof(FolderNode), "Office", folderId), (typeof(ViewNode), "Sales", viewId.Value) }));
            // The view resolves only to the account it lists, not to both seeded accounts.
            Assert.That(accounts.GetAccountIdsForView(accounts.GetView(viewId.Value)), Is.EqualTo(new[] { "1001" }));
        }

        [Test]
        public void AViewInTheFirstFolderMadeIsListedAndTheDefaultViewOnlyWhenAsked()
        {
            // Called only to install the container and seed the database; the returned data access
            // is not used.
            Accounts("ndmdb_f1");
            var service = new JobAccountingService(NullLogger<JobAccountingService>.Instance, null);

            var folderId = service.AddFolder("Office", null);
            service.AddView(new StaticViewModel { Name = "Sales", Columns = new[] { AccountColumnsTypes.AccountId }, AccountsIds = new[] { "1001", "1002" } }, folderId);

            // Without the flag, the default view is left out; Sales counts the two ids it was
            // given.
            Assert.That(service.GetViewList().Select(v => (v.Name, v.AccountCount)), Is.EqualTo(new[] { ("Sales", 2) }));
            // With the flag, "All accounts" comes first and counts both seeded accounts.
            Assert.That(service.GetViewList(true).Select(v => (v.Name, v.AccountCount)), Is.EqualTo(new[] { ("All accounts", 2), ("Sales", 2) }));
        }

        [Test]
        public void TheAccountSettingsOfAModelWithTheAccountModeSwitchAreGivenBySection()
        {
            var services = new ServiceCollection();
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            using var provider = services.BuildServiceProvider();
            IoC.CreateIoC(InversionOfControl.Instance(provider));
            // As 056's settings constraints ask 102 for the account settings of the stand-in's
            // model, had its table entry the account mode switch (the general section's first setting).
            var model = AccountController.GetDeviceModel("Stand-in Printer 4000");
            // The model object is changed in place, and the finally block clears the flag again,
            // so a later lookup that returns the same object does not see it.
            model.Support_AccountModeMain = true;
            try
            {
                var settings = new DeviceAccountSettingsProperties(model, false, false, true);

                // The general section must hold exactly one supported setting, key 513.
                Assert.That(settings.GetDeviceAccountSettingsProperties()[DeviceAccountSettingsUISection.GENERAL].SupportedSettings.Keys, Is.EqualTo(new[] { 513 }));
            }
            finally
            {
                model.Support_AccountModeMain = false;
            }
        }

        [Test]
        public void AModelWithoutMfpColourOrCaptionTakesNoneOfTheModelLookedUpBefore()
        {
            // As 102 looks up the models of its devices one after another in the one model table.
            var table = new TwoModelTable();
            // This result is discarded. The lookup runs only so that the mono printer is looked up
            // right after a model that has every flag and list set.
            table.GetAcconutModel("Colour MFP");
            var printer = table.GetAcconutModel("Mono Printer");

            // The printer must get the defaults: a balance list of PrinterTotal alone, both
            // switches off, and empty media lists.
            Assert.That((printer.Supportlist_balance, printer.Support_AccountModeMain, printer.Support_Cancel_Exceeded_AlertOnly, printer.Media_Type.Count, printer.Media_Size.Count),
                Is.EqualTo((new List<string> { "PrinterTotal" }, false, false, 0, 0)));
        }

        /// <summary>A model table of a colour MFP with captions and media lists, then a mono printer with none.</summary>
        private sealed class TwoModelTable : VELRITIX.AccessDevice.AccountController.ModelHandling.AccountModelGroupHandler
        {
            public TwoModelTable()
            {
                // The two-model XML is loaded into the handler's document, which the lookups in
                // the test read.
                document = new System.Xml.XmlDocument();
                document.LoadXml("<model-list><model name=\"Colour MFP\" modeltype=\"WC3\" MFP=\"true\" color=\"true\" caption=\"true\" mediatype=\"1\" mediasize=\"1\"/>"
                    + "<model name=\"Mono Printer\" modeltype=\"WC3\"/></model-list>");
            }
        }

        [Test]
        public void TheAccountModeAndPrintPermissionReadFromABravaliaDeviceAreShown()
        {
            // As 033's BRAVALIA controller reads a device with account management on that lets
            // unknown codes print.
            var read = new AccountsDeviceValue { AccountModeMain = accountModesMain.Restricted, PrintPermission = printPermissions.PermitPrint };

            // The UI values come back indexed by the field enum's numbers.
            var shown = AccountUtilities.GetDeviceAccountSettingsUIValues(read);

            // Restricted account mode is shown as "ENABLE", and PermitPrint is shown as
            // "PERMIT_ACCOUNTS".
            Assert.That((shown[(int)AccountsDevicesValuesFieldEnum.accountModeMain], shown[(int)AccountsDevicesValuesFieldEnum.printPermissions]),
                Is.EqualTo(("ENABLE", "PERMIT_ACCOUNTS")));
        }

        // A search of the default view on one column for one value, listing the account ids.
        private static GetAccountsParamsRequest Search(AccountSearchColumnTypes property, string value) => new GetAccountsParamsRequest
        {
            Columns = { AccountColumnsTypes.AccountId }, SortColumn = AccountColumnsTypes.AccountId,
            SearchExpression = new SearchExpression<AccountSearchColumnTypes>
            {
                ExpressionType = ExpressionType.And,
                Criterias = { new Filter<AccountSearchColumnTypes> { Property = property, Condition = Condition.EQ, Value = value } }
            }
        };

        [Test]
        public void AnAllColumnsSearchOfTheDefaultViewFindsTheAccountByItsId()
        {
            Accounts("ndmdb_v4");
            // Passing null as the second argument is enough for these searches.
            var service = new JobAccountingService(NullLogger<JobAccountingService>.Instance, null);
            // The search on all columns as the enum numbers it (0), for the id of one of the two accounts.
            Assert.That(service.GetAccounts(1, Search(AccountSearchColumnTypes.AllColumns, "1002"), "en").Rows.Select(r => r.AccountId), Is.EqualTo(new[] { "1002" }));
        }

        [Test]
        public void ASearchFilterWithoutAValueListsEveryAccount()
        {
            Accounts("ndmdb_v5");
            var service = new JobAccountingService(NullLogger<JobAccountingService>.Instance, null);
            // The first argument, 1, is the default view. A filter with a null value does not
            // narrow the result, so both seeded accounts come back, sorted by id.
            Assert.That(service.GetAccounts(1, Search(AccountSearchColumnTypes.AccountId, null), "en").Rows.Select(r => r.AccountId), Is.EqualTo(new[] { "1001", "1002" }));
        }

        [Test]
        public void TheDefaultViewInItsBuiltInFolderIsNotDeleted()
        {
            var accounts = Accounts("ndmdb_v6");

            // The return value is ignored; the check is that view 1 can still be read under its
            // name.
            accounts.DeleteView(1);
            Assert.That(accounts.GetView(1)?.Name, Is.EqualTo("All accounts"));
        }

        [Test]
        public void TheFoldersLeftInAFolderAreRenumberedWhenOneIsDeleted()
        {
            var accounts = Accounts("ndmdb_f2");
            var office = accounts.AddFolder("Office", null);
            var sales = accounts.AddFolder("Sales", office);
            accounts.AddFolder("Support", office);

            // The deletion has to report success before the remaining children are checked.
            Assert.That(accounts.DeleteFolder(sales), Is.True);
            var left = accounts.GetFolders().OfType<FolderNode>().Single(n => n.Id == office).Nodes;
            // Support was added second under Office, and once Sales is removed it must be at
            // position 1, with nothing else left in Office.
            Assert.That(left.Select(n => (n.Name, n.Position)), Is.EqualTo(new[] { ("Support", 1) }));
        }

        /// <summary>
        /// A database of its own with two accounts of a device, its data access in the container.
        /// </summary>
        private static JobAccountingDataAccess Accounts(string database)
        {
            // Creates the named database and returns its connection string, which the settings
            // below use.
            var connectionString = TestDatabase.Create(database);
            var services = new ServiceCollection();
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            // The options carry the shared database settings and this database's own connection
            // string.
            services.Configure<AppSettings>(settings =>
            {
                settings.DatabaseSettings = TestDatabase.Settings;
                settings.ConnectionString = connectionString;
            });
            // The factory builds the registered data access only when something resolves it.
            services.AddSingleton<IJobAccountingDataAccess>(_ => new JobAccountingDataAccess());
            // For any key, the localizer's Get returns a mocked language localizer.
            services.AddSingleton(Mock.Of<ILocalizer>(localizer => localizer.Get(It.IsAny<string>()) == Mock.Of<ILanguageLocalizer>()));
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            // This separate instance is created after the container is installed, and it seeds and
            // returns the data.
            var accounts = new JobAccountingDataAccess();
            // Seeds dev-1 with accounts 1001 and 1002, with every flag false and a final argument
            // of 0.
            accounts.RefreshDeviceAccountList("dev-1", new AccountsListValue(new List<AccountsValue> { new AccountsValue("1001"), new AccountsValue("1002") }), false, false, false, false, 0);
            return accounts;
        }
    }
}
