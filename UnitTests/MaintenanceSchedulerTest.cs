/*
 * Checks MaintenanceScheduler against a mocked clustered scheduler and a mocked row store,
 * building it directly with a null logger. The first test keeps one job id per maintenance type in
 * a dictionary that the row mock reads and rewrites. It runs InitializeMaintenanceJobs once, then
 * verifies which types had their row removed and re-added carrying the id the scheduler mock hands
 * out. The second test records the repetition interval of every job passed to
 * ScheduleMaintenanceJob, keyed by the level it finds in the job arguments.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using NUnit.Framework;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.Service.Maintenance.Scheduler;
using OBROVIK.Utility.DomainModel.Maintenance;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// 114's maintenance jobs at start: a level keeps the job its row records while the scheduler's
    /// store holds it, and is scheduled anew when the store lost it.
    /// </summary>
    [TestFixture]
    public class MaintenanceSchedulerTest
    {
        [Test]
        public void ALevelWhoseRecordedJobTheSchedulerLostIsScheduledAnew()
        {
            // The scheduler's store holds the weekly job only; the rows record a job for every level.
            var held = new List<string> { "held" };
            var scheduler = new Mock<IClusteredScheduler>();
            // A fresh copy is returned on every call, so ids added by later ScheduleJob calls show
            // up in later reads.
            scheduler.Setup(s => s.GetJobIds<MaintenanceJob>()).Returns(() => held.ToList());
            // Every new schedule is given the same id "new" and appends it to the held list.
            scheduler.Setup(s => s.ScheduleJob<MaintenanceJob>(It.IsAny<JobArguments>(), It.IsAny<JobSchedule>())).Returns(() =>
            {
                held.Add("new");
                return "new";
            });
            // Keys are the job types in MaintenanceLevelMap; ToDictionary throws if two levels
            // share a type. Only the weekly type records "held"; every other type records "lost",
            // which GetJobIds never returns.
            var recorded = MaintenanceSchedulerConstants.MaintenanceLevelMap.Values.ToDictionary(t => t, t => t == SystemLevelQuartzJobType.WeeklyMaintenance ? "held" : "lost");
            var rows = new Mock<ICommonDataAccess>();
            // A type with no entry answers null, as happens right after RemoveSystemLevelQuartzJob
            // has dropped it.
            rows.Setup(r => r.GetSystemLevelQuartzJobs(It.IsAny<SystemLevelQuartzJobType>()))
                .Returns<SystemLevelQuartzJobType>(t => recorded.TryGetValue(t, out var id) ? new[] { new SystemLevelQuartzJob { QuartzJobID = id } } : null);
            // Remove and add write back into recorded, so later reads see the rows as the
            // scheduler left them.
            rows.Setup(r => r.RemoveSystemLevelQuartzJob(It.IsAny<SystemLevelQuartzJobType>())).Callback<SystemLevelQuartzJobType>(t => recorded.Remove(t));
            rows.Setup(r => r.AddSystemLevelQuartzJob(It.IsAny<SystemLevelQuartzJob>())).Callback<SystemLevelQuartzJob>(j => recorded[j.QuartzJobType] = j.QuartzJobID);

            new MaintenanceScheduler(scheduler.Object, rows.Object, NullLogger<MaintenanceScheduler>.Instance).InitializeMaintenanceJobs();

            // No Distinct is needed here, because building the dictionary above already required
            // the types to be unique.
            var rescheduled = MaintenanceSchedulerConstants.MaintenanceLevelMap.Values.Where(t => t != SystemLevelQuartzJobType.WeeklyMaintenance).ToList();
            foreach (var type in rescheduled)
            {
                // Each lost type has its row removed exactly once and exactly one row added that
                // carries the id "new".
                rows.Verify(r => r.RemoveSystemLevelQuartzJob(type), Times.Once);
                rows.Verify(r => r.AddSystemLevelQuartzJob(It.Is<SystemLevelQuartzJob>(j => j.QuartzJobType == type && j.QuartzJobID == "new")), Times.Once);
            }

            // The weekly id is among those GetJobIds returns, so its row is left alone.
            rows.Verify(r => r.RemoveSystemLevelQuartzJob(SystemLevelQuartzJobType.WeeklyMaintenance), Times.Never);
            // The schedule count equals the number of lost types, so the held weekly job is never
            // scheduled again.
            scheduler.Verify(s => s.ScheduleJob<MaintenanceJob>(It.IsAny<JobArguments>(), It.IsAny<JobSchedule>()), Times.Exactly(rescheduled.Count));
        }

        [Test]
        public void EachLevelIsScheduledToRepeatAtItsOwnInterval()
        {
            // Filled by the callback; a level scheduled twice would overwrite its own entry.
            var intervals = new Dictionary<MaintenanceLevel, double>();
            var scheduler = new Mock<IClusteredScheduler>();
            // Reads the level back out of JobArguments under MaintenanceLevelKey and keeps the
            // interval in days, for example 7 for Weekly.
            scheduler.Setup(s => s.ScheduleJob<MaintenanceJob>(It.IsAny<JobArguments>(), It.IsAny<JobSchedule>()))
                .Callback<JobArguments, JobSchedule>((a, s) => intervals[(MaintenanceLevel)a.Arguments[MaintenanceSchedulerConstants.MaintenanceLevelKey]] = s.RepetitionInterval.TotalDays)
                .Returns("new");
            // The data access mock is loose and returns defaults, since only
            // ScheduleMaintenanceJob is called here.
            var maintenance = new MaintenanceScheduler(scheduler.Object, new Mock<ICommonDataAccess>().Object, NullLogger<MaintenanceScheduler>.Instance);

            foreach (var level in new[] { MaintenanceLevel.Monthly, MaintenanceLevel.Biweekly, MaintenanceLevel.Weekly, MaintenanceLevel.ThreeDayInterval, MaintenanceLevel.Daily })
            {
                maintenance.ScheduleMaintenanceJob(level);
            }

            // EquivalentTo compares the key and value pairs without regard to order; Monthly is
            // expected as a fixed 30 days.
            Assert.That(intervals, Is.EquivalentTo(new Dictionary<MaintenanceLevel, double>
            {
                [MaintenanceLevel.Monthly] = 30, [MaintenanceLevel.Biweekly] = 14, [MaintenanceLevel.Weekly] = 7,
                [MaintenanceLevel.ThreeDayInterval] = 3, [MaintenanceLevel.Daily] = 1
            }));
        }
    }
}
