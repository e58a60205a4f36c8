/*
 * Registers the toner replacement prediction service under its service name and URI segment, with
 * an empty list of operations.
 */
using System.Collections.Generic;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.Service;

namespace VELRITIX.Service.TonerReplacementPrediction
{
    public class TonerReplacementPredictionServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.VelritixTonerReplacementPrediction;
        public override IEnumerable<OperationType> Operations => new List<OperationType>();
        public override string UriName => "toner-replacement-prediction-service";
    }
}
