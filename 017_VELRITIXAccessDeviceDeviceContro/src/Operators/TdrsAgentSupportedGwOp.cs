namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Whether the device supports TDRS agent.
    /// </summary>
    public class TdrsAgentSupportedGwOp : TemplateIntOp
    {
        public TdrsAgentSupportedGwOp()
            : base(60148, "kmTDRSdeviceAgentSupported", (int) IntegerValues.Off)
        {
            // Read-only: setting this flag is disallowed, and it can only be read.
            this.AllowSet = false;
        }
    } // end of class TdrsAgentSupportedGwOp
} // end of namespace
