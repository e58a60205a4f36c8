namespace LocalDeviceAgent {
    /// <summary>
    /// The property IDs the local device agent serves.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("dotnet-svcutil", "0.4.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetSupportedPropertiesResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    internal class GetSupportedPropertiesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public int[] GetSupportedPropertiesResult;
        public GetSupportedPropertiesResponse() {
        }
        public GetSupportedPropertiesResponse(int[] GetSupportedPropertiesResult) {
            this.GetSupportedPropertiesResult = GetSupportedPropertiesResult;
        }
    }
}
