/*
 * Periodically logs a one-line snapshot of system performance: CPU load, available RAM, committed
 * memory share and limit, per-disk busy time and free space on fixed drives. ExecuteAsync probes a
 * CPU counter once, and only if that succeeds does it start a timer that calls LogCounters at once
 * and then every 10 seconds on a thread-pool thread. StopAsync halts the timer without disposing
 * it, and Dispose releases it together with the base service.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System.Diagnostics;
using System.Linq;

namespace VELRITIX.Main.Launcher.BackgroundTasks
{
    public class PerformanceLogger : BackgroundService
    {
        private readonly ILogger<PerformanceLogger> _logger;
        private Timer? _timer;

        public PerformanceLogger(ILogger<PerformanceLogger> logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Returns right after setting up the timer, so the sampling runs in timer callbacks rather
        /// than in a loop that watches stoppingToken.
        /// </summary>
        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            _logger.LogInformation("ExecuteAsync(): Attempt to add the task for logging system performance counters");

            bool isPerformanceCounterAvailable = false;
            try
            {
                PerformanceCounter cpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                // Reading the counter here forces the category to be opened, so a missing or
                // broken counter throws now instead of on every tick.
                cpuCounter.NextValue();
                _logger.LogInformation("ExecuteAsync(): Obtaining the CPU performance counter succeeded");
                isPerformanceCounterAvailable = true;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "ExecuteAsync(): Exception occurred while obtaining the CPU performance counter");
            }

            if (isPerformanceCounterAvailable)
            {
                // The timer does not wait for a callback to finish, so a tick that runs longer
                // than 10 seconds overlaps the next one.
                _timer = new Timer(LogCounters, 
                                   null, 
                                   TimeSpan.Zero, 
                                   TimeSpan.FromSeconds(10));

                _logger.LogInformation("ExecuteAsync(): The task is running");
            }
            else
            {
                _logger.LogError(
                    "ExecuteAsync(): Skip starting the system performance counters logging since it's not possible to get one. Try to execute the 'lodctr /r' command and restart VELRITIX in order to fix the issue.");
            }

            await Task.CompletedTask;
        }

        private void LogCounters(object? state)
        {
            try
            {
                // The counters are created anew on each tick, so each one needs its own priming
                // read followed by the one-second wait below.
                PerformanceCounterCategory physicalDiskCategory = new PerformanceCounterCategory("PhysicalDisk");

                PerformanceCounter cpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                cpuCounter.NextValue();
                
                PerformanceCounter ramCounter = new PerformanceCounter("Memory", "Available MBytes");
                ramCounter.NextValue();
                
                PerformanceCounter memoryCounter = new PerformanceCounter("Memory", "% Committed Bytes In Use");
                memoryCounter.NextValue();
                
                PerformanceCounter memoryCommitLimitCounter = new PerformanceCounter("Memory", "Commit Limit");
                memoryCommitLimitCounter.NextValue();

                List<PerformanceCounter> diskCounters = new List<PerformanceCounter>();
                foreach (string instanceName in physicalDiskCategory.GetInstanceNames())
                {
                    PerformanceCounter diskCounter = new PerformanceCounter("PhysicalDisk", "% Disk Time", instanceName);
                    diskCounter.NextValue();
                    diskCounters.Add(diskCounter);
                }

                // Rate counters such as % Processor Time give 0 on the first read and are computed
                // over the span between two reads, so this wait is the sampling window. It blocks
                // the timer thread for that time.
                Thread.Sleep(1000);
                
                List<string> enabledCounters = new List<string>();

                float cpuUsage = cpuCounter.NextValue();
                float availableRam = ramCounter.NextValue();
                float memoryUsage = memoryCounter.NextValue();
                float memoryCommitLimit = memoryCommitLimitCounter.NextValue();
                
                enabledCounters.Add($"CPU: {cpuUsage:N2}%");
                // Available MBytes is in megabytes, so dividing by 1024 gives gigabytes; for
                // example, 8192 becomes 8.00 GB.
                enabledCounters.Add($"Available RAM: {availableRam / 1024:N2} GB");
                enabledCounters.Add($"Committed memory used: {memoryUsage:N2}%");
                // Commit Limit is in bytes, so three divisions by 1024 give gigabytes; for
                // example, 17179869184 becomes 16.00 GB.
                enabledCounters.Add($"Committed memory total: {memoryCommitLimit / 1024.0 / 1024 / 1024:N2} GB");
                
                foreach (PerformanceCounter diskCounter in diskCounters)
                {
                    float diskUsage = diskCounter.NextValue();
                    enabledCounters.Add($"Disk time {diskCounter.InstanceName} {diskUsage:N2}%");
                }
                
                foreach (DriveInfo drive in DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.Fixed))
                {
                    // Only fixed drives are listed, and both sizes are converted from bytes to
                    // gigabytes.
                    enabledCounters.Add($"Disk space available {drive.Name} {drive.AvailableFreeSpace/1024.0/1024/1024:N2}/{drive.TotalSize/1024.0/1024/1024:N2} GB");
                }
                
                _logger.LogInformation(string.Join(" | ", enabledCounters)??"");
            }
            catch (Exception ex)
            {
                // A failure in any tick is logged and swallowed, so the timer still fires on the
                // next period.
                _logger.LogError(ex, "LogCounters(): An exception occurred while logging performance counters:");
            }
        }

        public override async Task StopAsync(CancellationToken stoppingToken)
        {
            _logger.LogInformation("StopAsync(): The task is stopping");

            // A due time of -1 (infinite) stops further callbacks, but a callback that is already
            // running still completes. The timer is kept so that Dispose can release it.
            _timer?.Change(-1, 0);
            
            await Task.CompletedTask;
        }

        public override void Dispose()
        {
            // The timer is null when the startup probe failed.
            _timer?.Dispose();
            base.Dispose();
        }
    }
}
