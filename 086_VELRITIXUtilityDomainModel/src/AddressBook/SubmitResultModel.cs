/*
 * Wraps the executed sub-operations and works out one overall status from them when constructed,
 * so later changes to the list do not update that status.
 */
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Utility.DomainModel.AddressBook
{
	public class SubmitResultModel
	{
		public OperationStatusInfo OperationStatusInfo { get; }

		public IList<SubOperation> ExecutedSubOperations { get; }

		public SubmitResultModel(IList<SubOperation> executedSubOperations)
		{
			ExecutedSubOperations = executedSubOperations;
			OperationStatusInfo = GetOperationStatusInfo(executedSubOperations);
		}

		private OperationStatusInfo GetOperationStatusInfo(IList<SubOperation> subOperations)
		{
			// Takes the first sub-operation with a nonzero status. If there is none, including an
			// empty list, the result is the enum's default (zero). A null list throws.
			SubOperation subOperationWithError = subOperations.FirstOrDefault(x => x.StatusInfo != 0);

			return subOperationWithError?.StatusInfo ?? default(OperationStatusInfo);
		}
	}
}
