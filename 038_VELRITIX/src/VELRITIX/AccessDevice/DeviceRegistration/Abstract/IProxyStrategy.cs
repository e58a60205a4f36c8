/*
 * Contract for strategies that push a proxy setting to a device.
 */
namespace VELRITIX.AccessDevice.DeviceRegistration.Abstract;

interface IProxyStrategy
{
    void SetProxy();
}
