/*
 * Immutable result of one sub-operation: its type, status, and the affected item's id and name,
 * all set by the constructor and read-only afterwards.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Utility.DomainModel.AddressBook
{
	public class SubOperation
	{
		public SubOperationType Type { get; }

		public OperationStatusInfo StatusInfo { get; }

		public int ItemId { get; }

		public string ItemName { get; }

		public SubOperation(SubOperationType type, OperationStatusInfo statusInfo, int itemId, string itemName)
		{
			this.Type = type;
			this.StatusInfo = statusInfo;
			this.ItemId = itemId;
			this.ItemName = itemName;
		}
	}
}
