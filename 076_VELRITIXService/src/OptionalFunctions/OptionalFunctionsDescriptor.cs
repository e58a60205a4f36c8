using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System.Collections.Generic;

namespace VELRITIX.Service.OptionalFunctions
{
    public sealed class OptionalFunctionsDescriptor : ApplicationServiceDescriptor
    {
        #region Properties

        public override string UriName { get => "optional-functions-service"; }

        public override ServiceName Name => ServiceName.Optional;

        /// <summary>
        /// Each read returns a new list, so a caller that changes it does not alter what the
        /// registry sees on a later read.
        /// </summary>
        public override IEnumerable<OperationType> Operations => new List<OperationType>() { OperationType.BodyDownload, OperationType.RegisterOptinalFucntionStatus };

        #endregion
    }
}
