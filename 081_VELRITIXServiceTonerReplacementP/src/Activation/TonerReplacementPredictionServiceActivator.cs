/*
 * Registers the toner replacement prediction service under its feature, with a fixed service id
 * and an empty operation list; the initialize and shutdown hooks do no work.
 */
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.DependencyInjection;

namespace VELRITIX.Service.TonerReplacementPrediction.Activation
{
    public class TonerReplacementPredictionServiceActivator : ServiceActivator
    {
        private const string TonerReplacementPredictionServiceId = "toner-replacement-prediction-service";

        public override Feature ServiceFeature { get { return Feature.TonerReplacementPrediction; } }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // The operation array is empty, so RegisterService receives the service id and name
            // but no operations.
            OperationType[] operations =
            {
            };

            RegisterService(TonerReplacementPredictionServiceId, ServiceName.TonerReplacementPredictionService, operations);
        }

        protected override void InitializeInternal(IServiceCollection services)
        {

        }

        protected override void ShutdownInternal()
        {
        }
    }
}
