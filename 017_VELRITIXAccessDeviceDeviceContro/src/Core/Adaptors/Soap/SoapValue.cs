namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    /// <summary>
    /// One named argument of a SOAP call (SoapInvokeParams keeps them in call order).
    /// </summary>
    public class SoapValue
    {
        public SoapValue(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }
}
