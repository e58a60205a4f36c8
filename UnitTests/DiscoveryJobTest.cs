using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Moq;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using VELRITIX.Manager.Discovery.Activation;
using VELRITIX.Manager.Discovery.Scheduler;
using VELRITIX.Manager.Discovery.Services;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery.Enums;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// One discovery job of the discovery manager, joined as the program joins it: the
    /// DiscoveryActivator registers the manager, the job is kept by the program's clustered
    /// scheduler (Quartz, in memory) and run there as a DiscoveryJob, which hands it to the
    /// manager. Stand-in only for the task manager end (the immediate task scheduler), so nothing
    /// leaves the process and no network is probed.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DiscoveryJobTest
    {
        private ServiceProvider provider;
        private RecordingTaskScheduler taskScheduler;

        /// <summary>
        /// Records the discovery task it is given instead of sending it to the task manager.
        /// </summary>
        private class RecordingTaskScheduler : IDiscoveryTaskScheduler
        {
            public readonly TaskCompletionSource<(DiscoveryDetails Details, List<OperationTarget> Targets, string CreatedBy)> Scheduled =
                new TaskCompletionSource<(DiscoveryDetails, List<OperationTarget>, string)>(TaskCreationOptions.RunContinuationsAsynchronously);

            public Task<int> ScheduleImmediateDiscoveryTask(DiscoveryDetails discoveryDetails, List<OperationTarget> discoveryTargets, string createdBy = null)
            {
                Scheduled.TrySetResult((discoveryDetails, discoveryTargets, createdBy));
                return Task.FromResult(77);
            }
        }

        [SetUp]
        public void SetUp()
        {
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddSingleton(new Mock<IRegistryClient>().Object);
            services.AddSingleton<IClusteredScheduler>(p => new ClusteredScheduler(p.GetService<ILogger<ClusteredScheduler>>()));
            new DiscoveryActivator().Initialize(services);

            provider = services.BuildServiceProvider();
            IoC.CreateIoC(InversionOfControl.Instance(provider));

            taskScheduler = new RecordingTaskScheduler();
            ((VELRITIX.Manager.Discovery.Services.DiscoveryManager)provider.GetRequiredService<IDiscoveryManager>()).DiscoveryTaskScheduler = taskScheduler;
        }

        [TearDown]
        public void TearDown()
        {
            provider?.Dispose();
        }

        [Test]
        public async Task ScheduledDiscoveryJob_Run_StartsDiscoveryOfItsTargets()
        {
            var manager = provider.GetRequiredService<IDiscoveryManager>();
            var details = new DiscoveryDetails
            {
                Label = "Nightly",
                ByAddresses = new ByAddresses { Addresses = new List<string> { "192.168.50.3", "192.168.50.3" } },
                ByRangesAddresses = new ByRangesAddresses
                {
                    RangesAddresses = new List<DiscoveryRange> { new DiscoveryRange { StartIp = "192.168.50.3", EndIp = "192.168.50.5" } }
                },
                DeviceConnectionParams = new DeviceConnectionParams(),
                AutomaticDiscovery = new AutomaticDiscovery
                {
                    Schedule = new DiscoverySchedule { Mode = RecurrenceMode.Daily, Time = "03:00" }
                }
            };

            // A discovery with a schedule is kept as a job and starts no task now.
            ClassicAssert.AreEqual(-1, await manager.ScheduleDiscovery(details, "admin"));

            var jobs = (await manager.GetDiscoveryScheduledTasks()).ToList();
            ClassicAssert.AreEqual(1, jobs.Count);
            ClassicAssert.AreEqual("Nightly", jobs[0].Label);
            ClassicAssert.AreEqual(1, await manager.GetScheduledDiscoveryTasksCount());
            ClassicAssert.AreEqual("Nightly", (await manager.GetDiscoveryJob(jobs[0].JobName)).Label);

            // Fire the job in the scheduler, as its trigger would.
            provider.GetRequiredService<IClusteredScheduler>().RunJob<DiscoveryJob>(jobs[0].JobName);

            var finished = await Task.WhenAny(taskScheduler.Scheduled.Task, Task.Delay(TimeSpan.FromSeconds(20)));
            ClassicAssert.AreSame(taskScheduler.Scheduled.Task, finished, "the discovery job did not start a discovery");

            var scheduled = taskScheduler.Scheduled.Task.Result;
            ClassicAssert.AreEqual("admin", scheduled.CreatedBy);
            CollectionAssert.AreEquivalent(
                new[] { "192.168.50.3", "192.168.50.4", "192.168.50.5" },
                scheduled.Targets.Select(t => t.Target).ToList());

            manager.DeleteDiscoveryJobs(new[] { jobs[0].JobName });
            ClassicAssert.AreEqual(0, (await manager.GetDiscoveryScheduledTasks()).Count());
        }
    }
}
