/*
 * Periodic health check of single-point communication. The job first removes its own trigger when
 * its job name differs from the ten-second system job id stored in the database, then does nothing
 * unless the gateway's connection model enables single-point communication. It asks for agent data
 * through the single-point ("stone") proxy and, only if that fails, through the ordinary proxy.
 * The stone is restarted only when the stone path fails while the ordinary proxy works. TCP
 * CLOSE_WAIT connections and TCP statistics are written to the error log for diagnosis.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.Utility.Common.Security.Logger;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using NetGW.DataAccess.Data.Abstract;
using NetGW.Service.Gateway.Service.Abstract;
using NetGW.Utility.Communication.Proxy;
using NetGW.Utility.DomainModel.GWSetup;
using Quartz;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace NetGW.Service.Gateway.DORDALIXSync.Jobs
{
    public class StoneCheckJob : IClusteredJob
    {
        public ClusteredSchedulerType Scheduler =>
            ClusteredSchedulerType.None;

        /// <summary>
        /// Resolved with Get at field initialization, once per job instance.
        /// </summary>
        private readonly ILogger<StoneCheckJob> logger = IoC.Instance().Get<ILogger<StoneCheckJob>>();

        public async Task Execute(IJobExecutionContext context)
        {
            // Unschedule job, which is not in database
            if (context.JobDetail.Key.Name != GetCorrectJobName())
            {
                // Only the trigger that fired is removed; the result is true when the scheduler
                // found and removed it.
                var result = await context.Scheduler.UnscheduleJob(context.Trigger.Key);
                logger.LogWarning($"StoneCheckJob: Unscheduled job: {result}");
                return;
            }

            var gatewayDataAccess = IoC.Instance().Get<IGatewayDataAccess>();
            ConnectionModel connectionModel = gatewayDataAccess.GetGatewayConnectionModel();
            // Comparing with true treats a null model, a null flag and false alike, so the check
            // is skipped in each case.
            if (connectionModel?.SinglePointCommunication != true)
            {
                return;
            }

            logger.LogDebug("StoneCheckJob: started");

            // Logged before any request of this run is made.
            LogTcpConnectionsIfCloseWaitConnectionExist();

            var gwService = IoC.Instance().Get<IGatewayService>();
            var successfulWithStone = false;
            var successfulWithoutStone = false;

            try
            {
                GWProxy gatewayProxy = gwService.GetSinglePointProxy();
                successfulWithStone = await CommunicateWithDORDALIX(gwService, gatewayProxy);
                logger.LogDebug($"StoneCheckJob: Communication successful - stone: {successfulWithStone}");
            }
            catch (System.Exception e)
            {
                logger.SecureLogError(e, $"StoneCheckJob: Communication error: stone");
            }

            // The fallback runs when the stone path failed either by an exception or by returning
            // no agent id.
            if (!successfulWithStone)
            {
                try
                {
                    GWProxy gatewayProxyWithoutStone = gwService.GetProxy();
                    successfulWithoutStone = await CommunicateWithDORDALIX(gwService, gatewayProxyWithoutStone);
                    logger.LogDebug($"StoneCheckJob: Communication successful - proxy: {successfulWithoutStone}");
                }
                catch (System.Exception e)
                {
                    logger.SecureLogError(e, $"StoneCheckJob: Communication error: proxy");
                }
            }

            // Cases: stone works, no restart; both fail, no restart, since the fault is not
            // isolated to the stone; stone fails and proxy works, restart and log statistics.
            if (!successfulWithStone && successfulWithoutStone)
            {
                var restartStone = gwService.RestartStone(connectionModel);
                logger.LogError($"StoneCheckJob: Stone was restarted - {restartStone}");

                LogTcpStatistics();
            }

            logger.LogDebug("StoneCheckJob: finished");
        }

        private string GetCorrectJobName()
        {
            var result = IoC.Instance()
                .Get<ICommonDataAccess>()
                .GetSystemLevelQuartzJob(SystemLevelQuartzJobType.TenSecond)
                .QuartzJobID;

            return result;
        }

        /// <summary>
        /// Success means a non-empty agent id; a null result or null details count as failure.
        /// </summary>
        private async Task<bool> CommunicateWithDORDALIX(IGatewayService service, GWProxy proxy)
        {
            var result = await service.GetAgentDataFromDORDALIX(proxy);
            return !string.IsNullOrEmpty(result?.AgentDetails?.AgentId);
        }

        private void LogTcpConnectionsIfCloseWaitConnectionExist()
        {
            var properties = IPGlobalProperties.GetIPGlobalProperties();
            // Only the remote endpoints of connections in CLOSE_WAIT are kept.
            var tcpConnections = properties.GetActiveTcpConnections()
                .Where(connection => connection.State == TcpState.CloseWait)
                .Select(connection => connection.RemoteEndPoint)
                .ToList();

            if (tcpConnections.Count > 0)
            {
                // Each address is passed through the secure formatter before joining.
                IEnumerable<string> tcpConnectionsString = tcpConnections
                    .Select(x => SecureLoggerExtension.FormatAsSecureString($"{x.Address:secure}:{x.Port}"));

                // The tripled braces give literal braces around the joined list, such as "(2):
                // {a:1, b:2}".
                logger.SecureLogError($"CLOSE_WAIT connections are detected ({tcpConnections.Count}): {{{string.Join(", ", tcpConnectionsString)}}}");
                // The properties instance already fetched is reused.
                LogTcpStatistics(properties);
            }
        }

        private void LogTcpStatistics(IPGlobalProperties ipGlobalProperties = null)
        {
            // Callers without an instance, such as the restart branch, get a fresh one here.
            ipGlobalProperties ??= IPGlobalProperties.GetIPGlobalProperties();

            void LogTcpStatisticsInternal(string message, TcpStatistics tcpStatistics)
            {
                logger.SecureLogError($"{message}",
                    $"\tConnectionsAccepted: {tcpStatistics.ConnectionsAccepted}",
                    $"\tConnectionsInitiated: {tcpStatistics.ConnectionsInitiated}",
                    $"\tCumulativeConnections: {tcpStatistics.CumulativeConnections}",
                    $"\tCurrentConnections: {tcpStatistics.CurrentConnections}",
                    $"\tErrorsReceived: {tcpStatistics.ErrorsReceived}",
                    $"\tFailedConnectionAttempts: {tcpStatistics.FailedConnectionAttempts}",
                    $"\tMaximumConnections: {tcpStatistics.MaximumConnections}",
                    $"\tMaximumTransmissionTimeout: {tcpStatistics.MaximumTransmissionTimeout}",
                    $"\tMinimumTransmissionTimeout: {tcpStatistics.MinimumTransmissionTimeout}",
                    $"\tResetConnections: {tcpStatistics.ResetConnections}",
                    $"\tResetsSent: {tcpStatistics.ResetsSent}",
                    $"\tSegmentsReceived: {tcpStatistics.SegmentsReceived}",
                    $"\tSegmentsResent: {tcpStatistics.SegmentsResent}",
                    $"\tSegmentsSent: {tcpStatistics.SegmentsSent}");
            }

            // IPv4 and IPv6 are logged as two separate error entries, each listing every counter
            // on its own line.
            LogTcpStatisticsInternal("IPv4 statistics:", ipGlobalProperties.GetTcpIPv4Statistics());
            LogTcpStatisticsInternal("IPv6 statistics:", ipGlobalProperties.GetTcpIPv6Statistics());
        }
    }
}
