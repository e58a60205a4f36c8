namespace LocalDeviceAgent {
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("dotnet-svcutil", "0.4.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "EnumeratePrinters", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    internal class EnumeratePrintersRequest {
        public EnumeratePrintersRequest() {
        }
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("dotnet-svcutil", "0.4.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "EnumeratePrintersResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    internal class EnumeratePrintersResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string[] EnumeratePrintersResult;
        public EnumeratePrintersResponse() {
        }
        public EnumeratePrintersResponse(string[] EnumeratePrintersResult) {
            this.EnumeratePrintersResult = EnumeratePrintersResult;
        }
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("dotnet-svcutil", "0.4.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetProperty", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    internal class GetPropertyRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string printerID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public int propertyID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public string additionalParameters;
        public GetPropertyRequest() {
        }
        public GetPropertyRequest(string printerID, int propertyID, string additionalParameters) {
            this.printerID = printerID;
            this.propertyID = propertyID;
            this.additionalParameters = additionalParameters;
        }
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("dotnet-svcutil", "0.4.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetPropertyResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    internal class GetPropertyResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string GetPropertyResult;
        public GetPropertyResponse() {
        }
        public GetPropertyResponse(string GetPropertyResult) {
            this.GetPropertyResult = GetPropertyResult;
        }
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("dotnet-svcutil", "0.4.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SetProperty", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    internal class SetPropertyRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string printerID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public int propertyID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public string value;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public string additionalParameters;
        public SetPropertyRequest() {
        }
        public SetPropertyRequest(string printerID, int propertyID, string value, string additionalParameters) {
            this.printerID = printerID;
            this.propertyID = propertyID;
            this.value = value;
            this.additionalParameters = additionalParameters;
        }
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("dotnet-svcutil", "0.4.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SetPropertyResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    internal class SetPropertyResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string SetPropertyResult;
        public SetPropertyResponse() {
        }
        public SetPropertyResponse(string SetPropertyResult) {
            this.SetPropertyResult = SetPropertyResult;
        }
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("dotnet-svcutil", "0.4.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetLastError", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    internal class GetLastErrorRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string printerID;
        public GetLastErrorRequest() {
        }
        public GetLastErrorRequest(string printerID) {
            this.printerID = printerID;
        }
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("dotnet-svcutil", "0.4.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetLastErrorResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    internal class GetLastErrorResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public int GetLastErrorResult;
        public GetLastErrorResponse() {
        }
        public GetLastErrorResponse(int GetLastErrorResult) {
            this.GetLastErrorResult = GetLastErrorResult;
        }
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("dotnet-svcutil", "0.4.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ClearCache", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    internal class ClearCacheRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string printerID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string additionalParameters;
        public ClearCacheRequest() {
        }
        public ClearCacheRequest(string printerID, string additionalParameters) {
            this.printerID = printerID;
            this.additionalParameters = additionalParameters;
        }
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("dotnet-svcutil", "0.4.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ClearCacheResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    internal class ClearCacheResponse {
        public ClearCacheResponse() {
        }
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("dotnet-svcutil", "0.4.0.0")]
    internal class LDAServiceClient : System.ServiceModel.ClientBase<ILDAService>, ILDAService {
        public enum EndpointConfiguration {
            BasicHttpBinding_ILDAService,
        }
        public LDAServiceClient() : base(GetDefaultBinding(), GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_ILDAService.ToString();
        }
        public LDAServiceClient(LDAServiceClient.EndpointConfiguration endpointConfiguration) : base(GetBindingForEndpoint(endpointConfiguration), GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        public LDAServiceClient(LDAServiceClient.EndpointConfiguration endpointConfiguration, string remoteAddress) : base(GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        public LDAServiceClient(LDAServiceClient.EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : base(GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        public LDAServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) {
        }
        public System.Threading.Tasks.Task<EnumeratePrintersResponse> EnumeratePrintersAsync(EnumeratePrintersRequest request) {
            return this.Channel.EnumeratePrintersAsync(request);
        }
        public System.Threading.Tasks.Task<GetPropertyResponse> GetPropertyAsync(GetPropertyRequest request) {
            return this.Channel.GetPropertyAsync(request);
        }
        public System.Threading.Tasks.Task<SetPropertyResponse> SetPropertyAsync(SetPropertyRequest request) {
            return this.Channel.SetPropertyAsync(request);
        }
        public System.Threading.Tasks.Task<GetLastErrorResponse> GetLastErrorAsync(GetLastErrorRequest request) {
            return this.Channel.GetLastErrorAsync(request);
        }
        public System.Threading.Tasks.Task<ClearCacheResponse> ClearCacheAsync(ClearCacheRequest request) {
            return this.Channel.ClearCacheAsync(request);
        }
        public virtual System.Threading.Tasks.Task OpenAsync() {
            System.ServiceModel.ICommunicationObject communicationObject = this;
            return System.Threading.Tasks.Task.Factory.FromAsync(communicationObject.BeginOpen(null, null), communicationObject.EndOpen);
        }
        public virtual System.Threading.Tasks.Task CloseAsync() {
            System.ServiceModel.ICommunicationObject communicationObject = this;
            return System.Threading.Tasks.Task.Factory.FromAsync(communicationObject.BeginClose(null, null), communicationObject.EndClose);
        }
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if (endpointConfiguration == EndpointConfiguration.BasicHttpBinding_ILDAService) {
                System.ServiceModel.BasicHttpBinding binding = new System.ServiceModel.BasicHttpBinding();
                binding.MaxBufferSize = int.MaxValue;
                binding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                binding.MaxReceivedMessageSize = int.MaxValue;
                binding.AllowCookies = true;
                return binding;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if (endpointConfiguration == EndpointConfiguration.BasicHttpBinding_ILDAService) {
                return new System.ServiceModel.EndpointAddress("http://localhost:9000/Jalrovik/LDA/");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_ILDAService);
        }
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_ILDAService);
        }
        public System.Threading.Tasks.Task<GetSupportedPropertiesResponse> GetSupportedPropertiesAsync(GetSupportedPropertiesRequest request) {
            return this.Channel.GetSupportedPropertiesAsync(request);
        }
    }
}
