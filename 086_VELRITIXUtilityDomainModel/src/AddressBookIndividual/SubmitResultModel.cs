/*
 * Wraps the list of executed sub-operations and computes one overall status when constructed; the
 * list reference is kept, but later changes to it do not update OperationStatusInfo.
 */
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    public class SubmitResultModel
    {
        private readonly IList<SubOperation> _executedSubOperations;
        private readonly OperationStatusInfo _operationStatusInfo;

        public SubmitResultModel(IList<SubOperation> executedSubOperations)
        {
            _executedSubOperations = executedSubOperations;
            _operationStatusInfo = GetOperationStatusInfo(executedSubOperations);
        }

        public OperationStatusInfo OperationStatusInfo { get { return _operationStatusInfo; } }

        public IList<SubOperation> ExecutedSubOperations { get { return _executedSubOperations; } }

        private OperationStatusInfo GetOperationStatusInfo(IList<SubOperation> subOperations)
        {
            // Picks the status of the first sub-operation whose status is not None and falls back
            // to None when there is none; e.g. statuses [None, X, Y] give X, an empty list gives
            // None, and a null list makes FirstOrDefault throw ArgumentNullException.
            return subOperations.FirstOrDefault(subOperation => subOperation.StatusInfo != OperationStatusInfo.None)?.StatusInfo ?? OperationStatusInfo.None;
        }
    }
}
