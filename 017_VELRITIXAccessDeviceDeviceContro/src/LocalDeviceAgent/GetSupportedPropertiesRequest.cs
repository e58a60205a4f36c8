namespace LocalDeviceAgent {
    /// <summary>
    /// Asks the local device agent which property IDs it serves for one printer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("dotnet-svcutil", "0.4.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetSupportedProperties", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    internal class GetSupportedPropertiesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string printerID;
        public GetSupportedPropertiesRequest() {
        }
        public GetSupportedPropertiesRequest(string printerID) {
            this.printerID = printerID;
        }
    }
}
