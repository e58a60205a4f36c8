#region Using Directives

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

#endregion

namespace VELRITIX.AccessDevice.OptionalFunctionsController
{
    /// <summary>
    /// Service parameters.
    /// </summary>
    public sealed class ServiceParams {
        /// <summary>
        /// Device model name.
        /// </summary>
        public string ModelName { get; set; }

        /// <summary>
        /// Adapter parameters.
        /// </summary>
        public AdaptorParams AdaptorParams { get; set; }

        /// <summary>
        /// Ensure device in guaranteed state polling interval.
        /// </summary>
        public int PollingInterval { get; set; }

        /// <summary>
        /// Ensure device in guaranteed state polling timeout.
        /// </summary>
        public int PollingTimeout { get; set; }

        /// <summary>
        /// The maximum time, in seconds, to check device operation states while method busy.
        /// </summary>
        public int StatusCheckTimeout { get; set; }

        /// <summary>
        /// Use SSL connections for connection.
        /// </summary>
        public bool UseSSL { get; set; }

        /// <summary>
        /// Get new ServiceParams.
        /// </summary>
        /// <param name="modelName">Model name.</param>
        /// <param name="adaptorParams">Adapter parameters.</param>
        /// <param name="useSSL">Use SSL connections.</param>
        /// <returns>New ServiceParams.</returns>
        public static ServiceParams GetNewParams(string modelName, AdaptorParams adaptorParams, bool useSSL)
        {
            // Defaults are an interval of 5, a polling timeout of 60 and a status check timeout of
            // 30 seconds.
            return new ServiceParams
            {
                ModelName = modelName, AdaptorParams = adaptorParams, PollingInterval = 5,
                PollingTimeout = 60, StatusCheckTimeout = 30, UseSSL = useSSL
            };
        }

        /// <summary>
        /// Get new ServiceParams.
        /// </summary>
        /// <param name="modelName">Model name.</param>
        /// <param name="adaptorParams">Adapter parameters.</param>
        /// <param name="pollingInterval">Ensure device in guaranteed state polling interval.</param>
        /// <param name="pollingTimeout">Ensure device in guaranteed state polling timeout.</param>
        /// <param name="statusCheckTimeout">The maximum time, in seconds, to check device operation states while method busy.</param>
        /// <param name="useSsl">Use SSL connections for connection.</param>
        /// <returns>New ServiceParams.</returns>
        public static ServiceParams GetNewParams(string modelName, AdaptorParams adaptorParams, int pollingInterval, 
            int pollingTimeout, int statusCheckTimeout, bool useSsl)
        {
            return new ServiceParams
            {
                ModelName = modelName, AdaptorParams = adaptorParams, PollingInterval = pollingInterval,
                PollingTimeout = pollingTimeout, StatusCheckTimeout = statusCheckTimeout, UseSSL = useSsl
            };
        }

        /// <summary>  
        /// Returns a string that represents the current object.  
        /// </summary>  
        /// <returns>  
        /// A string that represents the current object.  
        /// </returns>  
        public override string ToString()
        {
            // Fields are joined with "; " in a fixed order, so a reader of the log text depends on
            // that order.
            return $"{ModelName}; {AdaptorParams}; {PollingInterval}; {PollingTimeout}; {StatusCheckTimeout}; {UseSSL}";
        }
    }
}
