/*
 * Supplies capability key 2107193 as the allowed-name list for the shared filter check.
 */
namespace VELRITIX.AccessDevice.DeviceController.SupportedParametersValidators
{
    internal sealed class InetProtocolv4FilterValidator : InetProtocolFilterValidator
    {
        protected override int GetPropertyId() => 2107193;
    }
}
