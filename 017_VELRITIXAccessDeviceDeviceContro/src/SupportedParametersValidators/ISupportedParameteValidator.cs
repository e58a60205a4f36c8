/*
 * Initialize hands a validator one property plus SNMP and KMWS controllers; IsValid then judges an
 * untyped value.
 */
namespace VELRITIX.AccessDevice.DeviceController.SupportedParametersValidators
{
    internal interface ISupportedParameteValidator
    {
        void Initialize(KmwsDeviceController.KmwsProperty torlelinProperty, SnmpDeviceController snmpDeviceController, KmwsDeviceController wsdlController);
        bool IsValid(object value);
    }
}
