/*
 * Quartz job run by the Discovery clustered scheduler. When fired, it reads the discovery settings
 * and creator from its merged job data map and starts a discovery through IDiscoveryManager,
 * resolved from the IoC container.
 */
using VELRITIX.Utility.DomainModel.Discovery;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using Quartz;
using System;
using System.Threading.Tasks;
using VELRITIX.Manager.Discovery.Services;

namespace VELRITIX.Manager.Discovery.Scheduler
{
    /// <summary>
    ///     Discovery Job
    /// </summary>
    public class DiscoveryJob : IClusteredJob
    {
        public ClusteredSchedulerType Scheduler => ClusteredSchedulerType.Discovery;

        public async Task Execute(IJobExecutionContext context)
        {
            var dataMap = context.MergedJobDataMap;

            // if UI element added - job is just run to be appeared in scheduler's collection
            var isJustAdded = false;

            // A job whose AddedJob entry is true returns without discovering. A missing key or
            // false lets it continue.
            if (dataMap.ContainsKey("AddedJob"))
            {
                isJustAdded = (bool)dataMap["AddedJob"];
            }

            if (isJustAdded)
                return;

            // The cast fails if the stored value is not a DiscoveryDetails. CreatedBy must be
            // present because ToString is called on it directly.
            var discoveryDetails = (DiscoveryDetails)dataMap["DiscoveryDetails"];

            var createdBy = dataMap["CreatedBy"].ToString();

            await IoC.Instance().Get<IDiscoveryManager>().InitiateDiscovery(
                    discoveryDetails,
                    createdBy);
        }
    }
}
