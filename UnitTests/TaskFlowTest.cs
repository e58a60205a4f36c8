/*
 * Starts one in-process ASP.NET Core host on a free loopback port, serving the task manager, rule,
 * backup-restore, device list and data cleaner controllers over a Firebird database of the
 * fixture's own, then drives tasks through it and checks the rows Firebird ends up holding.
 * StartHost must run first: it fills the service collection, builds and starts the host, installs
 * the IoC container over the host's services and only then registers the service descriptors,
 * since registration needs both the URL and the container. Static fields are shared between the
 * mocked device data access, the mocked backup service and the tests, and Reset clears part of
 * them before each test. The task manager runs work on its own threads, so tests poll the Tasks
 * table through WaitForEnd instead of awaiting a result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Moq;
using Newtonsoft.Json;
using NUnit.Framework;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.AuditLog;
using OBROVIK.Main.Bootstrapper;
using OBROVIK.Manager.Rule;
using OBROVIK.Manager.Rule.Controllers;
using OBROVIK.Manager.Task.Activation;
using OBROVIK.Manager.Task.Controllers;
using OBROVIK.Manager.Task.Service;
using OBROVIK.Service.BackupRestore;
using OBROVIK.Service.BackupRestore.Services;
using OBROVIK.UI.ApiGate.Infrastructure.Middleware;
using OBROVIK.Utility.AuditLogCore.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.Manager;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.DbManager;
using VELRITIX.Manager.Rule.Activation;
using VELRITIX.Service.DataCleaner;
using VELRITIX.Service.DataCleaner.Activation;
using VELRITIX.Service.DataCleaner.Controllers;
using VELRITIX.Service.DataCleaner.Service.Abstract;
using VELRITIX.Utility.DomainModel.DataCleaner;
using OBROVIK.Utility.DomainModel.AuditLog;
using OBROVIK.Utility.FileStorage;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.SCEPCertificates;
using VELRITIX.Service.DeviceList;
using VELRITIX.Service.DeviceList.Controllers;
using VELRITIX.Worker.DeviceList.Services;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The device list worker's DeleteDevices, from the HTTP call that schedules it at the task
    /// manager, through the task manager (Quartz job, dispatch through the service registry) and the
    /// worker controller, back through the worker's HTTP reports to the rows stored in Firebird.
    /// Everything runs in one in-process web host on a loopback port, joined as the program joins it:
    /// TaskManagerActivator registers the task manager, the registry is the Bootstrapper's, the
    /// clients are those of 143, signed in as the program's services are. The end of a task goes
    /// through the rule manager to the backup service, which subscribes to it. Stand-ins only where
    /// the parts hold nothing that is in the build: the device and SCEP data access, the audit mail
    /// sender, and the backup service's database work (it would restart the host).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class TaskFlowTest
    {
        private static readonly DatabaseSettings Settings = TestDatabase.Settings;

        /// <summary>
        /// Ids the mocked IDeviceDataAccess treats as deleted: IsDeviceDeleted reads it, a
        /// successful DeleteDevicesById adds to it, and tests may seed it beforehand. It is static
        /// because the mock's lambdas, built once in StartHost, capture it.
        /// </summary>
        private static readonly HashSet<string> DeletedDevices = new HashSet<string>();
        /// <summary>
        /// Decides the outcome of every DeleteDevicesById call; Reset sets it back to true, and the
        /// failure tests set it to false before scheduling.
        /// </summary>
        private static bool deleteSucceeds;
        /// <summary>
        /// Every event the mocked backup service's HandleTaskFinish receives, kept across tests
        /// because Reset never clears it; callbacks come from host threads while a test reads it,
        /// hence the lock on every access.
        /// </summary>
        private static readonly List<ApplicationEvent> BackupServiceEvents = new List<ApplicationEvent>();

        private string connectionString;
        private WebApplication host;
        /// <summary>
        /// Sends each request with the service identity header set in StartHost, so calls to the
        /// task manager routes pass authentication.
        /// </summary>
        private HttpClient client;

        /// <summary>
        /// Replaces MVC's controller discovery so that, of all controllers in the added assemblies,
        /// only the five listed types are mapped to routes.
        /// </summary>
        private sealed class OnlyControllers : ControllerFeatureProvider
        {
            private static readonly Type[] Served = { typeof(TaskManagerController), typeof(DeviceListController), typeof(RuleEventController), typeof(BackupRestoreEventController), typeof(DataCleanerController) };

            /// <summary>
            /// Compares exact types, so a class derived from a listed controller is not served.
            /// </summary>
            protected override bool IsController(TypeInfo typeInfo) => Served.Contains(typeInfo.AsType());
        }

        [OneTimeSetUp]
        public void StartHost()
        {
            // The database must exist before the options below hand its connection string to the
            // data access.
            connectionString = TestDatabase.Create("ndmdb_fl");

            // The port is fixed before the builder is made so one URL serves UseUrls,
            // Registry.SelfHostUrl and the HttpClient's base address alike.
            int port = DeviceControllerTest.FreeTcpPort();
            var url = $"http://127.0.0.1:{port}";

            var builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls(url);
            var services = builder.Services;
            // Every component reading IOptions<AppSettings> from this container gets this
            // fixture's database.
            services.Configure<AppSettings>(s =>
            {
                s.DatabaseSettings = Settings;
                s.ConnectionString = connectionString;
            });

            // As Bootstrapper.RegisterPlatformServices and the task manager's module register them.
            services.AddSingleton<IRegistryClient>(new LocalRegistryClient(Bootstrapper.Registry));
            services.AddSingleton<IRuleManagerClient, RuleManagerClient>();
            services.AddSingleton<IResourceManager, StringResourceManager>();
            services.AddSingleton<IAuditLogManager, AuditLogManager>();
            services.AddSingleton<IAuditLogDataAccess, AuditLogDataAccess>();
            services.AddSingleton<ICommonDataAccess, OBROVIK.DataAccess.Data.Common.CommonDataAccess>();
            // The activators add their registrations to the same collection, so they share the
            // singletons registered above.
            new TaskManagerActivator().Initialize(services);
            new RuleActivator().Initialize(services);
            // The activator type is looked up by name in the assembly of
            // BackupRestoreServiceDescriptor; the true argument lets a non-public constructor be
            // used. The cast gives Initialize now and Activate and RegisteredServices once the
            // container exists.
            var backupRestore = (ServiceActivator)Activator.CreateInstance(
                typeof(global::BackupRestore.BackupRestoreServiceDescriptor).Assembly.GetType("BackupRestore.BackupRestoreServiceActivator"), true);
            backupRestore.Initialize(services);
            // Registered after the activator's Initialize, so for a single-service resolve this
            // instance wins over any IBackupRestoreDbService the activator registered; its
            // HandleTaskFinish only records the event.
            var backupService = new Mock<IBackupRestoreDbService>();
            backupService.Setup(b => b.HandleTaskFinish(It.IsAny<ApplicationEvent>())).Callback<ApplicationEvent>(e => { lock (BackupServiceEvents) BackupServiceEvents.Add(e); });
            services.AddSingleton(backupService.Object);

            // The device list service (as 064's module registers it) and its stand-ins.
            services.AddSingleton<IDeviceListWorkerService, DeviceListWorkerService>();
            services.AddSingleton(Mock.Of<IAuditEmailSender>());
            var devices = new Mock<IDeviceDataAccess>();
            // With deleteSucceeds false, a call for dev-3 returns false and leaves the set
            // unchanged, so IsDeviceDeleted("dev-3") stays false on every retry.
            devices.Setup(d => d.IsDeviceDeleted(It.IsAny<string>())).Returns<string>(id => DeletedDevices.Contains(id));
            devices.Setup(d => d.DeleteDevicesById(It.IsAny<IEnumerable<string>>())).Returns<IEnumerable<string>>(ids =>
            {
                if (deleteSucceeds)
                    DeletedDevices.UnionWith(ids);
                return deleteSucceeds;
            });
            services.AddSingleton(devices.Object);
            var scep = new Mock<IScepDataAccess>();
            // Any certificate counter query returns a fresh, empty SCEPCounters.
            scep.Setup(s => s.GetCertificateCounters(It.IsAny<string[]>())).Returns(new SCEPCounters());
            services.AddSingleton(scep.Object);

            // The data cleaner (063's module and 007's worker); no stored file is due for deletion.
            new DataCleanerServiceActivator().Initialize(services);
            services.AddSingleton(Mock.Of<IFileStorage>());

            services.AddMemoryCache();
            ObrovikAuthentication.AddObrovikAuthentication(services);
            services.AddControllers()
                .AddApplicationPart(typeof(TaskManagerController).Assembly)
                .AddApplicationPart(typeof(TaskFlowTest).Assembly)
                .ConfigureApplicationPartManager(m =>
                {
                    // ToList copies the providers first because the loop removes from the
                    // collection it would otherwise be enumerating; OnlyControllers then becomes
                    // the only controller provider.
                    foreach (var provider in m.FeatureProviders.OfType<ControllerFeatureProvider>().ToList())
                        m.FeatureProviders.Remove(provider);
                    m.FeatureProviders.Add(new OnlyControllers());
                });

            host = builder.Build();
            // Authentication, the platform's own authentication step and authorization run in this
            // order before the controllers; StartAsync blocks until the host listens, so later
            // HTTP calls reach it.
            host.UseAuthentication();
            host.UseObrovikAuthentication();
            host.UseAuthorization();
            host.MapControllers();
            host.StartAsync().GetAwaiter().GetResult();

            // Installed only after Build so that everything resolved through IoC.Instance(), such
            // as the task manager client and the task data access, is the host's own singleton.
            IoC.CreateIoC(InversionOfControl.Instance(host.Services));
            // The URL is set before any descriptor is registered so every registered service
            // resolves to this host.
            Bootstrapper.Registry.SelfHostUrl = url;
            Bootstrapper.Registry.Register(new OBROVIK.Manager.Task.TaskManagerServiceDescriptor());
            Bootstrapper.Registry.Register(new DeviceListServiceDescriptor());
            Bootstrapper.Registry.Register(new RuleManagerServiceDescriptor());
            Bootstrapper.Registry.Register(new DataCleanerServiceDescriptor());
            // RegisteredServices is read only after Activate has run with the installed container.
            backupRestore.Activate(IoC.Instance());
            foreach (var registration in backupRestore.RegisteredServices)
                Bootstrapper.Registry.Register(registration);
            // Started last, once the container and every registration are in place.
            ServiceRequestWorkerManager.Instance.StartWorkerEngine(null);
            client = new HttpClient { BaseAddress = new Uri(url + "/") };
            client.DefaultRequestHeaders.Add(ServiceIdentity.HeaderName, ServiceIdentity.Secret);
        }

        [OneTimeTearDown]
        public void StopHost()
        {
            // Null-conditional because setup may fail before either field is assigned.
            client?.Dispose();
            host?.StopAsync().GetAwaiter().GetResult();
        }

        [SetUp]
        public void Reset()
        {
            // Other fixtures install their own container.
            IoC.CreateIoC(InversionOfControl.Instance(host.Services));
            // Each test starts with no device marked deleted and with deletions succeeding.
            DeletedDevices.Clear();
            deleteSucceeds = true;
        }

        /// <summary>
        /// One operation and no retries.
        /// </summary>
        private static int Schedule(OperationType type, string parameters) => Schedule(0, new Operation { Type = type, Parameters = parameters });

        /// <summary>
        /// Builds a request that runs at once on the single System target "system"; retries is the
        /// number of further attempts after a failure, one giving the second Operations row the
        /// retry test counts. Returns the task id, blocking until the client answers.
        /// </summary>
        private static int Schedule(int retries, params Operation[] operations)
        {
            var request = new ScheduleTaskRequest
            {
                TaskName = "flow",
                Schedule = TaskTrigger.Now,
                Retries = retries,
                CreatedBy = "admin",
                Operations = operations.ToList(),
                Targets = { new OperationTarget { Target = "system", TargetType = TargetType.System } }
            };
            // As the services schedule their tasks: through the task manager client of 143.
            return IoC.Instance().Get<ITaskManagerClient>().ScheduleTask(request).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The operation's Parameters is the JSON of DeleteDeviceParams holding the ids and the
        /// user "admin".
        /// </summary>
        private static string DeleteParams(params string[] ids) => JsonConvert.SerializeObject(new DeleteDeviceParams(ids, "admin"));

        /// <summary>Waits until the task leaves the running states; returns its stored status.</summary>
        private Status? WaitForEnd(int taskId)
        {
            // Polls every 200 ms for up to 30 s, waiting while no row is read yet (null) or the
            // status is InProgress or Pending. On timeout it returns the last status read, often a
            // running one, which then fails the caller's assertion.
            var until = DateTime.UtcNow.AddSeconds(30);
            int? status;
            do
            {
                System.Threading.Thread.Sleep(200);
                status = Scalar<int?>("SELECT \"status_id\" FROM \"Tasks\" WHERE \"task_id\" = @id", taskId);
            }
            while ((status == null || status == (int)Status.InProgress || status == (int)Status.Pending) && DateTime.UtcNow < until);
            return (Status?)status;
        }

        private T Scalar<T>(string sql, int id)
        {
            using var connection = new FbConnection(connectionString);
            connection.Open();
            using var command = new FbCommand(sql, connection);
            command.Parameters.AddWithValue("id", id);
            var value = command.ExecuteScalar();
            return value == null || value is DBNull ? default : (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }

        /// <summary>
        /// ExecuteScalar returns the first row's value when the task has several operations.
        /// </summary>
        private int OperationStatusOf(int taskId) =>
            Scalar<int>("SELECT \"operation_status_id\" FROM \"Operations\" WHERE \"task_id\" = @id", taskId);

        [Test]
        public void DeleteDevicesRunsFromTheHttpCallToTheStoredResult()
        {
            // "0 < @id" with id 1 is always true; it is there only because Scalar always binds
            // @id. This count is the baseline for the check after the task.
            int audited = Scalar<int>("SELECT COUNT(*) FROM \"AuditLog\" WHERE \"user_name\" = 'admin' AND 0 < @id", 1);
            // Scheduled by the device service's devices/delete (064), which hands the ids to the worker.
            var controller = new VELRITIX.Service.Device.Controllers.DeviceController(Mock.Of<VELRITIX.Service.Device.Services.Abstract.IDeviceService>(),
                Mock.Of<VELRITIX.Worker.Device.Services.IDeviceWorkerService>(), Mock.Of<IRequestContainer>(),
                Microsoft.Extensions.Logging.Abstractions.NullLogger<VELRITIX.Service.Device.Controllers.DeviceController>.Instance, Mock.Of<IAuditLogManager>(), null)
            {
                ControllerContext = new Microsoft.AspNetCore.Mvc.ControllerContext { HttpContext = new Microsoft.AspNetCore.Http.DefaultHttpContext
                    { User = new System.Security.Claims.ClaimsPrincipal(new System.Security.Claims.ClaimsIdentity(new[] { new System.Security.Claims.Claim(System.Security.Claims.ClaimTypes.Name, "admin") }, "test")) } }
            };
            // The controller is built directly with a principal named "admin"; its result is an
            // ObjectResult whose Value is the task id.
            int taskId = (int)((Microsoft.AspNetCore.Mvc.ObjectResult)controller.DeleteDevices(new List<string> { "dev-1", "dev-2" }).GetAwaiter().GetResult()).Value;

            Assert.That(WaitForEnd(taskId), Is.EqualTo(Status.Completed));
            Assert.That(DeletedDevices, Is.EquivalentTo(new[] { "dev-1", "dev-2" }));
            Assert.That(OperationStatusOf(taskId), Is.EqualTo((int)OperationStatus.Succeeded));
            Assert.That(Scalar<int>("SELECT \"operation_progress\" FROM \"Operations\" WHERE \"task_id\" = @id", taskId), Is.EqualTo((int)OperationProgress.Complete));
            // Two more audit rows by admin must exist once the deletion has run.
            Assert.That(Scalar<int>("SELECT COUNT(*) FROM \"AuditLog\" WHERE \"user_name\" = 'admin' AND 0 < @id", 1), Is.EqualTo(audited + 2));

            var details = IoC.Instance().Get<ITaskManagerClient>().GetTaskDetails(taskId).GetAwaiter().GetResult();
            // Single throws unless the task has exactly one device operation with exactly one
            // operation detail.
            var operation = details.DeviceOperations.Single().OperationDetails.Single();
            Assert.That((operation.OperationType, operation.Status), Is.EqualTo((OperationType.DeleteDevices, OperationStatus.Succeeded)));
        }

        [Test]
        public void TheResultAnOperationEndsWithIsTheTasksStoredResult()
        {
            // As a worker's report of a revocation check ends its operation; 052's certificate data
            // access reads the task's result as the certificate service does.
            var tasks = IoC.Instance().Get<ITaskDataAccess>();
            // Task and operation are written directly through ITaskDataAccess, with no scheduling
            // or worker, so only the storage and read-back of the result are under test.
            int taskId = tasks.CreateTask(new CreateTask { taskName = "check", createdBy = "admin" });
            int operationId = tasks.CreateOperation(new CreateOperation { taskId = taskId, operationType = OperationType.CheckRevocationStatus, target = "dev-1" });
            const string result = "{\"subOperation\":[{\"value\":\"VALIDATE_STATUS_OK\"}]}";
            tasks.UpdateOperationStatus(new OperationStatusUpdate { OperationId = operationId, Status = OperationStatus.Succeeded, Result = result });

            // The result string must come back byte for byte as it was stored.
            Assert.That(new VELRITIX.DataAccess.Data.Certificate.CertificateDataAccess().GetJsonResultFromOperation(taskId), Is.EqualTo(result));
        }

        [Test]
        public void TheUserConstraintsAUserListRefreshEndsWithAreReadForItsTask()
        {
            // As 094's worker ends a user list refresh: the constraints under its RefreshUserList key;
            // 026's service reads them back by the task's id for the user page.
            var tasks = IoC.Instance().Get<ITaskDataAccess>();
            int taskId = tasks.CreateTask(new CreateTask { taskName = "refresh", createdBy = "admin" });
            int operationId = tasks.CreateOperation(new CreateOperation { taskId = taskId, operationType = OperationType.RefreshUserList, target = "dev-1" });
            // AdditionalParams maps the key SubOperationType.RefreshUserList.ToString() to the
            // constraints JSON, here MaxUsers 7.
            var result = new OperationDetailedJSONResult
            {
                SubOperation = new[] { new SubOperationDetailedJSONResult { Type = SubOperationType.RefreshUserList, Result = OperationStatus.Success } },
                AdditionalParams = new Dictionary<string, string> { { SubOperationType.RefreshUserList.ToString(), JsonConvert.SerializeObject(new VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users.DeviceUserConstrains { MaxUsers = 7 }) } }
            };
            tasks.UpdateOperationStatus(new OperationStatusUpdate { OperationId = operationId, Status = OperationStatus.Succeeded, Result = JsonConvert.SerializeObject(result) });

            // Reads dev-1 with an empty second argument, the task id and null; the MaxUsers of 7
            // can only come from the stored operation result.
            var user = new VELRITIX.Service.DeviceUsers.Services.DeviceUserManagementService().GetUser("dev-1", "", taskId, null).GetAwaiter().GetResult();
            Assert.That(user.Constrains.MaxUsers, Is.EqualTo(7));
        }

        [Test]
        public void TheEndOfATaskReachesTheServicesSubscribedToIt()
        {
            int taskId = Schedule(OperationType.DeleteDevices, DeleteParams("dev-5"));
            Assert.That(WaitForEnd(taskId), Is.EqualTo(Status.Completed));

            PersisTaskFinishedEventModel heard = null;
            // Polls up to 20 s; the list also holds events of earlier tests, so each TaskFinished
            // event's EventArgs.Value is deserialized and only the one for this task id is taken.
            var until = DateTime.UtcNow.AddSeconds(20);
            while (heard == null && DateTime.UtcNow < until)
            {
                System.Threading.Thread.Sleep(200);
                lock (BackupServiceEvents)
                    heard = BackupServiceEvents.Where(e => e.EventType == ApplicationEventType.TaskFinished)
                        .Select(e => JsonConvert.DeserializeObject<PersisTaskFinishedEventModel>(e.EventArgs.Value))
                        .FirstOrDefault(m => m.TaskId == taskId);
            }
            // heard is null after a timeout, which makes the comparison fail rather than throw.
            Assert.That(heard?.OperationTypes, Is.EqualTo(new[] { OperationType.DeleteDevices }));
        }

        [Test]
        public void AFailedDeletionIsRetriedThenFailsTheTaskAndStopsItsChain()
        {
            // With deletion failing and one retry, the DeleteDevices operation fails twice; the
            // IncludeDevices operation after it reuses the delete parameters JSON and is never
            // created.
            deleteSucceeds = false;
            int taskId = Schedule(1, new Operation { Type = OperationType.DeleteDevices, Parameters = DeleteParams("dev-3") },
                new Operation { Type = OperationType.IncludeDevices, Parameters = DeleteParams("dev-3") });

            Assert.That(WaitForEnd(taskId), Is.EqualTo(Status.Failed));
            Assert.That(OperationStatusOf(taskId), Is.EqualTo((int)OperationStatus.Failed));
            // One retry: the failed operation is handed out again, as a second row; the operation
            // after it in the chain never runs on that target.
            Assert.That(Scalar<int>("SELECT COUNT(*) FROM \"Operations\" WHERE \"task_id\" = @id", taskId), Is.EqualTo(2));
            // Counts operations of any type other than DeleteDevices for the task; zero shows the
            // chain stopped.
            Assert.That(Scalar<int>("SELECT COUNT(*) FROM \"Operations\" WHERE \"task_id\" = @id AND \"operation_type\" <> " + (int)OperationType.DeleteDevices, taskId), Is.Zero);
        }

        [Test]
        public void TheAnalyticsCountATargetFailedOnceAndOnlyWhenNoAttemptSucceeded()
        {
            // The completed task gives the zero baseline; the failed one gets two attempts (one
            // retry) on the single target dev-7, which must still count as one failure.
            int completed = Schedule(OperationType.DeleteDevices, DeleteParams("dev-6"));
            Assert.That(WaitForEnd(completed), Is.EqualTo(Status.Completed));
            deleteSucceeds = false;
            int failed = Schedule(1, new Operation { Type = OperationType.DeleteDevices, Parameters = DeleteParams("dev-7") });
            Assert.That(WaitForEnd(failed), Is.EqualTo(Status.Failed));

            // Null passes no filter, so every task is listed; FailedCount throws unless each task
            // has exactly one DeleteDevices entry.
            var tasks = IoC.Instance().Get<ITaskDataAccess>().GetTaskGeneralInfoDataCollector(null);
            long FailedCount(int taskId) => tasks.Single(t => t.taskId == taskId).operation.Single(o => o.OperationType == OperationType.DeleteDevices).FailedCount;
            Assert.That((FailedCount(completed), FailedCount(failed)), Is.EqualTo((0L, 1L)), "two failed attempts on one target");
        }

        [Test]
        public void DevicesAlreadyDeletedEndWithAWarningNotAFailure()
        {
            // Seeding dev-4 makes IsDeviceDeleted return true, so the worker meets an already
            // deleted device.
            DeletedDevices.Add("dev-4");
            int taskId = Schedule(OperationType.DeleteDevices, DeleteParams("dev-4"));

            Assert.That(WaitForEnd(taskId), Is.EqualTo(Status.CompletedWithErrors));
            Assert.That(OperationStatusOf(taskId), Is.EqualTo((int)OperationStatus.Warning));
        }

        [Test]
        public void ACleanupTaskRemovesTheRowsOlderThanItsPeriod()
        {
            using (var connection = new FbConnection(connectionString))
            {
                connection.Open();
                // Rows 40 and 10 days old: with a 30-day period the first is older and must go,
                // the second is newer and must stay.
                foreach (var days in new[] { 40, 10 })
                    new FbCommand($"INSERT INTO \"DeviceCounter\" (\"device_id\", \"added_time\") VALUES ('kept-{days}', DATEADD(-{days} DAY TO CURRENT_TIMESTAMP))", connection).ExecuteNonQuery();
            }

            // As the cleanup route schedules it: one operation per kind of data, on no device.
            int? taskId = IoC.Instance().Get<IDataCleanerService>()
                .CreateDataCleanupTask(new DataCleanupOperationParams(LogStoragePeriod.Retain30Days, false), "admin").GetAwaiter().GetResult();

            Assert.That(WaitForEnd(taskId.Value), Is.EqualTo(Status.Completed));
            // Nine operations, one per kind of data the cleanup covers.
            Assert.That(Scalar<int>("SELECT COUNT(*) FROM \"Operations\" WHERE \"task_id\" = @id", taskId.Value), Is.EqualTo(9));
            using var check = new FbConnection(connectionString);
            check.Open();
            // LIST joins the remaining ids with commas; one remaining row gives just "kept-10".
            Assert.That(new FbCommand("SELECT LIST(\"device_id\") FROM \"DeviceCounter\" WHERE \"device_id\" STARTING WITH 'kept-'", check).ExecuteScalar(), Is.EqualTo("kept-10"));
        }

        [Test]
        public void CancellingARunningTaskDropsItsWaitingOperations()
        {
            // An operation type no service descriptor names waits for a worker to ask for it.
            const OperationType unserved = OperationType.NoOperation;
            // Assume makes the test inconclusive instead of failing when some descriptor does
            // serve NoOperation, since then the operation would not wait.
            Assume.That(OperationServiceLocator.GetService(unserved), Is.Null);
            int taskId = Schedule(unserved, null);
            var until = DateTime.UtcNow.AddSeconds(20);
            // Cancelling is only tested once the task is InProgress; after 20 s the loop gives up
            // and the cancel goes ahead anyway.
            while (Scalar<int?>("SELECT \"status_id\" FROM \"Tasks\" WHERE \"task_id\" = @id", taskId) != (int)Status.InProgress && DateTime.UtcNow < until)
                System.Threading.Thread.Sleep(200);

            // The body lists the ids to cancel, e.g. {"TaskIds":[12]} for task 12.
            var response = client.PostAsync("task-manager/tasks/cancel",
                new StringContent("{\"TaskIds\":[" + taskId + "]}", Encoding.UTF8, "application/json")).GetAwaiter().GetResult();

            Assert.That(response.StatusCode, Is.EqualTo(HttpStatusCode.OK));
            Assert.That(WaitForEnd(taskId), Is.EqualTo(Status.Cancelled));
            // After cancellation, asking to be assigned NoOperation work must no longer hand out
            // the "system" target.
            var assign = client.GetStringAsync($"task-manager/operations/assign/{unserved}").GetAwaiter().GetResult();
            Assert.That(assign, Does.Not.Contain("\"system\""));
        }
    }
}
