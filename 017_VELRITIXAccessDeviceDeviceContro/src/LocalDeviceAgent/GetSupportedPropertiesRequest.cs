namespace LocalDeviceAgent {
    /// <summary>
    /// Asks the local device agent which property IDs it serves; 110's operation takes no argument.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("dotnet-svcutil", "0.4.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetSupportedProperties", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    internal class GetSupportedPropertiesRequest {
        public GetSupportedPropertiesRequest() {
        }
    }
}
