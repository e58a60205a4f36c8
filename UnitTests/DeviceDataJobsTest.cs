/*
 * Lists, for six services, the operation types each one is expected to run, then looks every
 * listed operation up through OperationServiceLocator and requires the two operation-to-service
 * tables to match exactly. Only operations named here are checked, so an operation left out of the
 * list is neither looked up nor asserted.
 */
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using OBROVIK.Manager.Task.Service;
using OBROVIK.Utility.DomainModel.Service;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The device data jobs as the task manager hands them on: each operation a service schedules
    /// goes to the service whose controller's base (the worker) runs it.
    /// </summary>
    [TestFixture]
    public class DeviceDataJobsTest
    {
        /// <summary>
        /// Fails if any listed operation maps to a service other than the group it is listed under.
        /// </summary>
        [Test]
        public void EachScheduledOperationGoesToTheServiceWhoseWorkerRunsIt()
        {
            // Dictionary.Add throws on a repeated key, so listing one operation under two services
            // stops the test with an ArgumentException before any lookup is made.
            var expected = new Dictionary<OperationType, ServiceName>();
            // Records each given operation as served by the given service; the params array lets
            // one call list a whole group.
            void Served(ServiceName service, params OperationType[] operations)
            {
                foreach (var operation in operations)
                    expected.Add(operation, service);
            }

            // 026's device user service, as its controller and services schedule them.
            Served(ServiceName.DeviceUsers, OperationType.GetUserFromDevice, OperationType.ImportUsers, OperationType.ExportUsersFromDevice,
                OperationType.RefreshNetworkGroups, OperationType.RefreshSimpleLoginKeys, OperationType.RefreshDeviceAuthenticationSettings,
                OperationType.RefreshDevicePasswordPolicySettings, OperationType.RefreshDeviceAccountLockoutSettings, OperationType.SubmitDeviceUser);
            // 074's job service.
            Served(ServiceName.VELRITIXJobService, OperationType.GetPrintStatus, OperationType.GetSendStatus, OperationType.GetStoreStatus,
                OperationType.GetScheduledStatus, OperationType.GetPrintLog, OperationType.GetSendLog, OperationType.GetStoreLog,
                OperationType.ExportPrintJobRequest, OperationType.ExportSendJobRequest, OperationType.ExportStoreJobRequest, OperationType.CancelJob);
            // 056's job accounting service.
            Served(ServiceName.JobAccountService, OperationType.JobAccountingAddDeviceAccounts, OperationType.JobAccountingSetDeviceAccounts,
                OperationType.JobAccountingRemoveDeviceAccounts, OperationType.GetAccounting, OperationType.SetAccountingGenericProp,
                OperationType.AccountingMgmtType, OperationType.GetAccountList, OperationType.ResetCounter, OperationType.SetManageAccountDevices,
                OperationType.AccountCountersGenericPropExport, OperationType.AccountIDExport, OperationType.AccountCountersGetExport,
                OperationType.AccountInformationExport);
            // 029's media catalog service.
            Served(ServiceName.MediaCatalog, OperationType.CreateMediaGroup, OperationType.CreateSizeList, OperationType.ImportMediaGroup,
                OperationType.ImportSizeList, OperationType.ExportMediaGroup, OperationType.ExportSizeList);
            // 067's device settings service and 086's settings request.
            Served(ServiceName.DeviceSettings, OperationType.GetDeviceSettings, OperationType.GetAdvancedSettings, OperationType.RefreshMessageBoard,
                OperationType.SetMessageBoardSetting, OperationType.ReplicateDeviceSettings);
            // 031's address book service and its controller.
            Served(ServiceName.AddressBook, OperationType.AddressBookGet, OperationType.AddressBookSubmit, OperationType.AddressBookExportPersonal,
                OperationType.AddressBookExportGroup, OperationType.AddressBookExportOneTouchKey, OperationType.AddressBookImport);

            // Builds the actual table from the same keys, so both dictionaries have the same key
            // set and can differ only in the service values the locator returns.
            var found = expected.Keys.ToDictionary(operation => operation, operation => OperationServiceLocator.GetService(operation));

            // Expected values are cast to ServiceName? so both sides have the same value type; an
            // operation the locator maps elsewhere, or gives null for, makes the entries unequal.
            Assert.That(found, Is.EqualTo(expected.ToDictionary(pair => pair.Key, pair => (ServiceName?)pair.Value)));
        }
    }
}
