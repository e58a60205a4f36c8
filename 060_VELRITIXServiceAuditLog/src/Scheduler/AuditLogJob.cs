/*
 * Quartz job on the clustered MSS scheduler that applies audit log retention. It reads
 * "storagePeriod" and "export" from its job data and has the audit log service delete logs older
 * than that period under the user "System", archiving them first when export is true. It then
 * records the run time in the system-level Quartz job timestamps. Any failure is logged and, if
 * export was parsed as true, reported by plain-text email to the administrators.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.Service.AuditLog.Services.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.AuditLog;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using Quartz;
using StringKey = OBROVIK.Utility.Resources.StringKey;

namespace VELRITIX.Service.AuditLog.Scheduler
{
    public class AuditLogJob : IClusteredJob
    {
        public ClusteredSchedulerType Scheduler => ClusteredSchedulerType.MSS;
        public async Task Execute(IJobExecutionContext context)
        {
            ILogger<AuditLogJob> logger = IoC.Instance().Get<ILogger<AuditLogJob>>();
            IAuditLogService auditLogService = IoC.Instance().Get<IAuditLogService>();
            ICommonDataAccess commonDataAccess = IoC.Instance().Get<ICommonDataAccess>();

            // Declared outside the try so the catch block can read it; it stays false when the
            // export value fails to parse.
            bool export = false;
            try
            {
                LogStoragePeriod period = LogStoragePeriod.Week;
                bool success = Enum.TryParse(context.JobDetail.JobDataMap.Get("storagePeriod").ToString(), out period);
                // bool.TryParse runs before "&& success", so export is parsed even when the
                // storage period was not.
                success = bool.TryParse(context.JobDetail.JobDataMap.Get("export").ToString(), out export) && success;
                
                // Throwing sends bad parameters through the same catch block as every other
                // failure.
                if (!success)
                    throw new ArgumentException("ExecuteAuditLogJob(): One or more parameters were invalid");

                // If this throws, the job timestamp below is not updated.
                auditLogService.DeleteOldLogs(export, period, "System");

                /* Update the timestamps table to track the last time the job ran. */
                commonDataAccess.UpdateSystemLevelQuartzJobTimestamp(DateTime.UtcNow, OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType.AuditLog);
                
            }
            catch (Exception e)
            {
                logger.LogError("ExecuteAuditLogJob(): Executing audit log job failed with exception " + e.ToString() + " ");
                //add email notification to administrators
                if (export == true)
                {
                    // Recipients are the email addresses of all users with the Administrator role,
                    // and the subject and body are localized resource strings.
                    IUsersDataAccess usersDataAccess = IoC.Instance().Get<IUsersDataAccess>();
                    IEmailSender emailSender = IoC.Instance().Get<IEmailSender>();
                    IResourceManager resourceManager = IoC.Instance().Get<IResourceManager>();

                    var toAddress = usersDataAccess.Get().Where(x => x.Role == UserRoles.Administrator)
                        .Select(x => x.EmailAddress).ToArray();
                    emailSender.Send(new EmailModel()
                    {
                        IsBodyHtml = false,
                        SendToAddresses = toAddress,
                        Subject = resourceManager.GetString(StringKey.Title_AuditLogDateExport),
                        Body = resourceManager.GetString(StringKey.ErrorMessage_SendingLogsFailedInMail)
                    }, null);
                }
            }

            await Task.FromResult(0);
        }
    }
}
