using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System.Collections.Generic;

namespace VELRITIX.Service.OptionalFunctions
{
    public sealed class OptionalFunctionsDescriptor : ApplicationServiceDescriptor
    {
        #region Properties

        public override string UriName { get => "optional-functions-service"; }

        public override ServiceName Name => ServiceName.OptionalFunctions;

        /// <summary>
        /// Each read returns a new list, so a caller that changes it does not alter what the
        /// registry sees on a later read. GetListOF and ActivateOF are what the controller schedules
        /// and its worker runs.
        /// </summary>
        public override IEnumerable<OperationType> Operations => new List<OperationType>() { OperationType.BodyDownload, OperationType.RegisterOptinalFucntionStatus, OperationType.GetListOF, OperationType.ActivateOF };

        #endregion
    }
}
