/*
 * Quartz job on the clustered MSS scheduler that sends the audit log daily report. It sends only
 * when it fires within the 1:00 AM minute of local time and the stored audit log settings have
 * report notification turned on. At any other time it does nothing, and a disabled flag only
 * produces a debug log.
 */
using VELRITIX.Service.AuditLog.Services.Abstract;
using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using Quartz;

namespace VELRITIX.Service.AuditLog.Scheduler
{
    public class AuditLogEmailJob : IClusteredJob
    {
        public ClusteredSchedulerType Scheduler => ClusteredSchedulerType.MSS;
        public async Task Execute(IJobExecutionContext context)
        {
            ILogger<AuditLogJob> logger = IoC.Instance().Get<ILogger<AuditLogJob>>();
            IAuditLogService auditLogService = IoC.Instance().Get<IAuditLogService>();

            // Holds local time from DateTime.Now, and the ToString/Parse round trip drops
            // fractions of a second.
            DateTime utcNow = DateTime.Now;
            utcNow = DateTime.Parse(utcNow.ToString());
            string time = utcNow.ToString(new CultureInfo("en-US"));
            logger.LogDebug($"AuditLogEmailJob.Execute(): Local time = [" + time + "]");
            // The en-US general format looks like "3/5/2024 1:00:42 AM", so splitting on white
            // space gives the date, the time and AM/PM.
            string[] parts = time.Split();
            string period = parts[2];
            int hour = Convert.ToInt32(parts[1].Split(':')[0]);
            int minutes = Convert.ToInt32(parts[1].Split(':')[1]);
            // The checks reduce to AM, hour 1 and minute 0: 1:00:42 AM passes, while 1:01 AM and
            // 12:30 AM do not.
            if ((period == "AM" && hour >= 1) && (hour != 1 || minutes <= 0) && (hour <= 1))
            {
                // Send email daily report
                var emailSettings = auditLogService.GetAuditLogSettings();

                if (emailSettings.ReportNotification)
                {
                    auditLogService.SendDailyReport();
                }
                else
                {
                    logger.LogDebug($"AuditLogEmailJob.Execute(): Send daily report flag is set to {emailSettings.ReportNotification}");
                }
                
            }

            await Task.FromResult(0);
        }
    }
}
