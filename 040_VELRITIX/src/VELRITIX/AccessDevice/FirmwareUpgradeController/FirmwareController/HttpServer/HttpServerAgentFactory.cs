/*
 * Hands out the server agent singletons. GetHttpServerAgent always returns the plain HTTP agent.
 * GetServerAgent asks the device controller for the named model's upgrader server type property
 * and chooses the HTTP or HTTPS agent from its value, with HTTP as the default.
 */
using System;
using VELRITIX.AccessDevice.DeviceController;
using Buffers;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer
{
    public class HttpServerAgentFactory
    {
        /// <summary>
        /// Property key passed to the device controller's GetProperty.
        /// </summary>
        private const int UPGRADER_SERVER_TYPE = 2157744;

        public static ILogger<HttpServerAgentFactory> log { get { return LogLazy.Value; } }
        private static readonly Lazy<ILogger<HttpServerAgentFactory>> LogLazy = IoC.Instance().GetLazy<ILogger<HttpServerAgentFactory>>();

        static HttpServerAgentFactory() {
            log.LogInformation("Init Agent factory.");
        }


        public static IHttpServerAgent GetHttpServerAgent() {
            log.LogInformation("Try  to get server agent.");
            return DefaultServerAgent.Instance;
        }

        public static IHttpServerAgent GetServerAgent(string modelName) {
            IDeviceController aController = DeviceController.DeviceController.GetController(modelName);
            var result = aController.GetProperty(UPGRADER_SERVER_TYPE) as RequestResult;
            object @value = "HTTP";
            if(!result.isError()) {
                @value = result.getValue();
                log.LogDebug("Upgrader Server type -" + @value);
                if (@value == null) {
                    @value = "HTTP";
                }
            }
            
            // An error result or a null value is read as "HTTP". Text that fails TryParse leaves
            // server_type at the enum's zero value. Every value other than HTTPS returns the HTTP
            // agent.
            Enum.TryParse(@value.ToString(), out SERVER_TYPE server_type);

            switch (server_type)
            {
                case SERVER_TYPE.HTTP:
                    return DefaultServerAgent.Instance;
                case SERVER_TYPE.HTTPS:
                    var https = HttpsServer.HttpsServerAgent.Instance;
                    return https;
                default:
                    var defaultAgent = DefaultServerAgent.Instance;
                    return defaultAgent;
            }
        }
    }
}
