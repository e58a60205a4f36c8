/*
 * A client proxy for the device agent service: each operation passes its request unchanged to the
 * channel that ClientBase builds from a binding and an endpoint address, and returns the service's
 * task. Constructors take the binding and address from the EndpointConfiguration value through the
 * static helpers, or straight from the caller. The one configuration, Default, gives a
 * BasicHttpBinding with the largest size quotas and cookies on, aimed at a fixed local HTTP
 * address. OpenConnectionAsync and CloseConnectionAsync turn the Begin/End open and close calls
 * into tasks.
 */
#pragma warning disable 1591

namespace VELRITIX.AccessDevice.Attributes {
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "0.4.0.0")]
    internal class DeviceAgentClient : global::System.ServiceModel.ClientBase<IDeviceAgentService>, IDeviceAgentService {
        
        public DeviceAgentClient() : 
                base(DeviceAgentClient.GetDefaultBinding(), DeviceAgentClient.GetDefaultEndpointAddress()) {
            // The endpoint takes the enum member's name, here "Default". The constructor that
            // takes a Binding leaves the name unset.
            this.Endpoint.Name = DeviceAgentClient.EndpointConfiguration.Default.ToString();
        }
        
        public DeviceAgentClient(DeviceAgentClient.EndpointConfiguration endpointConfiguration) : 
                base(DeviceAgentClient.GetBindingForEndpoint(endpointConfiguration), DeviceAgentClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public DeviceAgentClient(DeviceAgentClient.EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(DeviceAgentClient.GetBindingForEndpoint(endpointConfiguration), new global::System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public DeviceAgentClient(DeviceAgentClient.EndpointConfiguration endpointConfiguration, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(DeviceAgentClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public DeviceAgentClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Like the other operations, this forwards to base.Channel without checking the request.
        /// Service and transport errors reach the caller through the returned task or the call
        /// itself.
        /// </summary>
        public global::System.Threading.Tasks.Task<StatusResponse> GetStatusAsync(StatusRequest request) {
            return base.Channel.GetStatusAsync(request);
        }
        
        public global::System.Threading.Tasks.Task<JobResponse> GetJobAsync(JobRequest request) {
            return base.Channel.GetJobAsync(request);
        }
        
        public global::System.Threading.Tasks.Task<CounterResponse> GetCounterAsync(CounterRequest request) {
            return base.Channel.GetCounterAsync(request);
        }
        
        public global::System.Threading.Tasks.Task<SettingsResponse> GetSettingsAsync(SettingsRequest request) {
            return base.Channel.GetSettingsAsync(request);
        }
        
        public global::System.Threading.Tasks.Task<PropertyResponse> GetPropertyAsync(PropertyRequest request) {
            return base.Channel.GetPropertyAsync(request);
        }
        
        /// <summary>
        /// Asynchronous call to the method 'GetSupportedProperties'.
        /// </summary>
        public global::System.Threading.Tasks.Task<LocalDeviceAgent.GetSupportedPropertiesResponse> GetSupportedPropertiesAsync(LocalDeviceAgent.GetSupportedPropertiesRequest request) {
            return base.Channel.GetSupportedPropertiesAsync(request);
        }
        
        public virtual global::System.Threading.Tasks.Task OpenConnectionAsync() {
            // BeginOpen starts as soon as this line runs. The task completes when EndOpen returns,
            // and faults with whatever exception EndOpen throws.
            return global::System.Threading.Tasks.Task.Factory.FromAsync(((global::System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new global::System.Action<global::System.IAsyncResult>(((global::System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual global::System.Threading.Tasks.Task CloseConnectionAsync() {
            // Close follows the same pattern, with EndClose ending the task.
            return global::System.Threading.Tasks.Task.Factory.FromAsync(((global::System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new global::System.Action<global::System.IAsyncResult>(((global::System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static global::System.ServiceModel.Channels.Binding GetBindingForEndpoint(DeviceAgentClient.EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == DeviceAgentClient.EndpointConfiguration.Default)) {
                global::System.ServiceModel.BasicHttpBinding result = new global::System.ServiceModel.BasicHttpBinding();
                // Buffered BasicHttpBinding requires MaxBufferSize to equal
                // MaxReceivedMessageSize. Both are set to 2147483647 (int.MaxValue), so they
                // match.
                result.MaxBufferSize = int.MaxValue;
                // Max removes the XML reader limits on depth, string length, array length and name
                // table size for received messages.
                result.ReaderQuotas = global::System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647L;
                // Cookies that the service sets are kept and sent back on later calls made with
                // this binding.
                result.AllowCookies = true;
                return result;
            }
            // Default is the enum's only member, so this is reached only by a value cast from an
            // integer outside the enum.
            throw new global::System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static global::System.ServiceModel.EndpointAddress GetEndpointAddress(DeviceAgentClient.EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == DeviceAgentClient.EndpointConfiguration.Default)) {
                // Each call creates a new EndpointAddress. Callers that need another host use the
                // constructors that take a remote address.
                return new global::System.ServiceModel.EndpointAddress("http://localhost:9000/Jalrovik/LDA/");
            }
            throw new global::System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static global::System.ServiceModel.Channels.Binding GetDefaultBinding() {
            // Because this delegates, the parameterless constructor behaves like the constructor
            // given EndpointConfiguration.Default.
            return DeviceAgentClient.GetBindingForEndpoint(DeviceAgentClient.EndpointConfiguration.Default);
        }
        
        private static global::System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return DeviceAgentClient.GetEndpointAddress(DeviceAgentClient.EndpointConfiguration.Default);
        }
        
        /// <summary>
        /// A new member needs a branch in GetBindingForEndpoint and in GetEndpointAddress. Without
        /// them, every constructor that takes it throws InvalidOperationException.
        /// </summary>
        public enum EndpointConfiguration {
            
            Default,
        }
    }
}
#pragma warning restore 1591
