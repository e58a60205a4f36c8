/*
 * Supplies capability key 2107203 as the allowed-name list for the shared filter check.
 */
namespace VELRITIX.AccessDevice.DeviceController.SupportedParametersValidators
{
    internal sealed class InetProtocolv6FilterValidator : InetProtocolFilterValidator
    {
        protected override int GetPropertyId() => 2107203;
    }
}
