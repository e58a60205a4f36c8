/*
 * Runs job list operations through 103's adaptor against the fixture's printer and checks what
 * reaches the job log store, and also tests the real JobLogsDataAccess on a test database. Each
 * printer test rebuilds the static IoC container, makes a job controller through Controller(), and
 * runs the operation with Run(), which serializes the payload to JSON for the adaptor. Order
 * matters: a controller is refused while a job list is locked, so each read must leave its list
 * unlocked, and the cancel test writes the lock object again in a finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using JobAdaptors;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using NUnit.Framework;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.JobLogs;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Jobs;
using JobListTypes = VELRITIX.Utility.DomainModel.Jobs.Enum.JobListTypes;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The job list as 103's worker reads it: 042's job controller, made from the model table and
    /// the job object map of Conf/, against the stand-in printer (stubs/Printer, SNMP v2c on a free
    /// loopback port), and 103's list adaptor, whose rows go to the job log store (a stand-in here).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class JobListTest : StandInPrinterFixture
    {
        [Test]
        public void ThePrintJobStatusAndLogRowsAreStoredAndTheListsUnlocked()
        {
            var services = new ServiceCollection();
            // Every ILogger<T> resolves to the open generic NullLogger<T>, so whatever category a
            // class asks for, its output is dropped.
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            using var provider = services.BuildServiceProvider();
            IoC.CreateIoC(InversionOfControl.Instance(provider));
            // Filled by the store mock's callbacks; each stays null if the adaptor never calls the
            // matching update.
            List<JobValueItem> status = null, log = null;
            var store = new Mock<IJobLogsDataAccess>();
            // Only calls for serial SN0000TEST01, the one Run passes to the adaptor, are captured.
            store.Setup(s => s.UpdatePrintJobStatus("SN0000TEST01", It.IsAny<List<JobValueItem>>())).Callback<string, List<JobValueItem>>((_, rows) => status = rows);
            store.Setup(s => s.UpdatePrintJobLog("SN0000TEST01", It.IsAny<List<JobValueItem>>())).Callback<string, List<JobValueItem>>((_, rows) => log = rows);

            // Each read returns only the adaptor's status; the captured rows are checked
            // afterwards.
            Assert.That(Read(OperationType.GetPrintStatus, JobListTypes.PrintStatus, store.Object), Is.EqualTo(OperationExecutionStatus.Completed));
            // The next controller refuses a device that still holds a locked list.
            Assert.That(Read(OperationType.GetPrintLog, JobListTypes.PrintLog, store.Object), Is.EqualTo(OperationExecutionStatus.Completed));

            // Status 6 and 14 are job_status_printing and job_code_ok, type 2 job_type_printer.
            Assert.That(status.Select(j => (j.Number, j.FileName, j.UserName, j.Status, j.Type)), Is.EqualTo(new[] { (12, "quarterly-report.pdf", "alice", 6, 2) }));
            // One log row is expected, and its start and end times parse one minute apart, giving
            // a difference of 60.0 seconds.
            Assert.That(log.Select(j => (j.Number, j.Status, (DateTime.Parse(j.EndTimeString) - DateTime.Parse(j.StartTimeString)).TotalSeconds)), Is.EqualTo(new[] { (11, 14, 60.0) }));
        }

        /// <summary>
        /// 103's cancel of a print job while another holder has locked the job status lists: the
        /// cancel fails and leaves that holder's lock as it is.
        /// </summary>
        [Test]
        public void ACancelWhileAnotherHolderHasLockedTheListLeavesItsLock()
        {
            var services = new ServiceCollection();
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            services.AddSingleton(new Mock<IDeviceDataAccess>().Object);
            using var provider = services.BuildServiceProvider();
            IoC.CreateIoC(InversionOfControl.Instance(provider));
            // A controller is made only while no list is locked.
            var printer = Controller();
            // kmJobStatusTableLock.1 (042's Conf/JobSnmpOid.xml), locked as another holder locks it.
            var statusLock = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1347.43.99.3.1.1.1");
            // Written over SNMP to the fixture's port with DeviceControllerTest's helper, after
            // the controller was made.
            DeviceControllerTest.SnmpSet(_port, new Lextm.SharpSnmpLib.Variable(statusLock, new Lextm.SharpSnmpLib.OctetString("lock")));
            try
            {
                // Cancels the first row of the print status list.
                var result = Run(OperationType.CancelJob, new CancelJobRequest
                {
                    JobType = (int)JobListTypes.PrintStatus, SelectedJobs = new List<JobValueItem> { new JobValueItem { Index = 1 } }
                }, Mock.Of<IJobLogsDataAccess>(), printer);

                Assert.That(result.Status, Is.EqualTo(OperationExecutionStatus.Failed));
                // The lock must still read as taken, so the failed cancel did not release a lock
                // it never held.
                Assert.That(printer.Controller.CheckIsTableLocked(JobController.JobListTypes.PrintStatus), Is.True);
            }
            finally
            {
                // Writes another value to the lock object whatever the outcome, so the value set
                // above does not stay on the printer for later tests.
                DeviceControllerTest.SnmpSet(_port, new Lextm.SharpSnmpLib.Variable(statusLock, new Lextm.SharpSnmpLib.OctetString("FFFFFFFFFFFFFFF")));
            }
        }

        [Test]
        public void APrintLogListsOnlyTheSenderRowsOfItsOwnDevice()
        {
            // JobLogStore rebuilds the container with settings for the database that
            // TestDatabase.Create returns for this name.
            var store = JobLogStore();
            store.UpdatePrintJobLog("dev-a", new List<JobValueItem> { PrintLogRow(5, "a@example.com") });
            // Both devices get a row with job number 5, so the query must separate rows by device,
            // not by number.
            store.UpdatePrintJobLog("dev-b", new List<JobValueItem> { PrintLogRow(5, "b@example.com") });

            Assert.That(store.GetAllPrintJobLog("dev-a").SelectMany(j => j.Destinations).Select(d => d.Destination), Is.EqualTo(new[] { "a@example.com" }));
        }

        [Test]
        public void AFailedPrintLogUpdateKeepsTheRowsStoredBefore()
        {
            var store = JobLogStore();
            store.UpdatePrintJobLog("dev-c", new List<JobValueItem> { PrintLogRow(7, "c@example.com") });
            var unreadable = PrintLogRow(8, "c@example.com");
            unreadable.EndTimeString = "not a time";

            Assert.That(store.UpdatePrintJobLog("dev-c", new List<JobValueItem> { unreadable }), Is.False);
            // Row 7 from the earlier update is still the only row, so the failed update neither
            // removed it nor added row 8.
            Assert.That(store.GetAllPrintJobLog("dev-c").Select(j => j.Number), Is.EqualTo(new[] { 7 }));
        }

        private static JobLogsDataAccess JobLogStore()
        {
            var connectionString = TestDatabase.Create("ndmdb_jl");
            var services = new ServiceCollection();
            // The tuple assignment sets both the database settings and the connection string that
            // the data access reads.
            services.Configure<AppSettings>(settings => (settings.DatabaseSettings, settings.ConnectionString) = (TestDatabase.Settings, connectionString));
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            // Created without arguments, so it takes its settings and logger from the container
            // built just above.
            return new JobLogsDataAccess();
        }

        /// <summary>
        /// Uses status 14, type 2 and a one-minute span as in the printer test; the only
        /// destination equals the sender, so tests can find a device's rows by destination.
        /// </summary>
        private static JobValueItem PrintLogRow(int number, string sender) => new JobValueItem
        {
            JobType = JobTypes.PrintJobLog, Number = number, Status = 14, Type = 2, FileName = "report.pdf", StartTimeString = "2026-12-14 08:00:00",
            EndTimeString = "2026-12-14 08:01:00", SenderInfo = sender, Destinations = new List<DestinationValueItem> { new() { JobResult = 14, Type = 2, Destination = sender } }
        };

        private OperationExecutionStatus Read(OperationType operation, JobListTypes list, IJobLogsDataAccess store) =>
            Run(operation, new JobValueItem { JobType = (int)list }, store, Controller()).Status;

        /// <summary>The stand-in printer's parameters and 042's job controller for it.</summary>
        private (DeviceAdaptorParams Device, IJobController Controller) Controller()
        {
            var device = new DeviceAdaptorParams
            {
                IpAddress = "127.0.0.1", ModelName = "Stand-in Printer 4000", BrandName = DeviceController.GeneralController,
                IsUseSnmpv1v2 = true, ReadCommunity = "public", WriteCommunity = "public", SnmpTimeout = 2, SnmpRetries = 1
            };
            var adaptorParams = new AdaptorParams(device);
            adaptorParams.AdaptorSnmpParams.Port = _port;
            adaptorParams.AdaptorSoapParams.IsUseSoap = false;

            // JobController.GetController picks the controller for the model name from the adaptor
            // parameters.
            return (device, JobController.GetController(adaptorParams, device.ModelName));
        }

        /// <summary>103's adaptor of the operation run on the payload with the controller.</summary>
        private static OperationExecutionResult Run(OperationType operation, object payload, IJobLogsDataAccess store, (DeviceAdaptorParams Device, IJobController Controller) printer) =>
            BaseAdaptor.CreateAdaptor(operation, "SN0000TEST01", printer.Device, printer.Controller, null, store, _ => { }).Execute(JsonHelpers.Serialize(payload));
    }
}
