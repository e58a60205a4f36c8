/*
 * Wires the TCP send-data feature into the host. It registers the upload and compatibility service
 * and the worker service as singletons, then registers the service under the
 * "tcp-send-data-service" URI with its single send-data operation. Shutdown does nothing.
 */
using VELRITIX.Service.TCPSendData.Service;
using VELRITIX.Service.TCPSendData.Service.Abstract;
using VELRITIX.Worker.TcpSendData.Service;
using VELRITIX.Worker.TcpSendData.Service.Abstract;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.TCPSendData.Activation
{
    public class TCPSendDataServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature
        {
            get { return Feature.VELRITIX_Service_TCP_SendData_Feature; }
        }

        protected override void InitializeInternal(IServiceCollection services)
        {
            // A singleton, so one instance serves every request that resolves ITcpSendDataService,
            // including the one TCPSendDataController fetches from IoC.
            services.AddSingleton<ITcpSendDataService, TcpSendDataService>();
            services.AddSingleton<ITcpSendDataWorkerService, TcpSendDataWorkerService>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            var operations = new[]
            {
                OperationType.VELRITIX_Service_TCP_SendData_Operation,
            };
            // The URI name and title must match UriName and Name in TCPSendDataServiceDescriptor,
            // the type the controllers' ApplicationRoute attributes name.
            RegisterService("tcp-send-data-service", ServiceName.VELRITIX_Service_TCP_SendData_Title, operations);
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
