/*
 * A single call to update smart polling intervals, taking no arguments.
 */
namespace NetGW.Service.Gateway.Service.Abstract
{
    public interface IPollingIntervalUpdator
    {
        void UpdateSmartPollingIntervals();
    }
}
