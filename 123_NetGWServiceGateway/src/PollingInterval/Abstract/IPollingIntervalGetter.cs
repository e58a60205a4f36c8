/*
 * Returns an int polling interval for a given number of devices.
 */
namespace NetGW.Service.Gateway.PollingInterval.Abstract
{
    public interface IPollingIntervalGetter
    {
        int Get(int numberOfDevices);
    }
}
