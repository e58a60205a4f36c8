/*
 * Gets and applies a ReservedTaskConfiguration and ensures it is applied, with an optional
 * TimeSpan offset.
 */
using NetGW.Utility.DomainModel.ReservedTasks;
using System;

namespace NetGW.Service.Gateway.Service.Abstract
{
    public interface IReservedTaskService
    {
        ReservedTaskConfiguration GetCurrnetConfiguration();

        void ApplyConfiguration(ReservedTaskConfiguration configuration);

        void EnsureThatConfigurationApplied(TimeSpan? offset = null);
    }
}
