/*
 * Record of one executed sub-operation: its type, status, item id and item name, held in readonly
 * fields set only by the constructor and exposed through getters; SubmitResultModel takes a list
 * of these and reports the first status that is not None.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    public class SubOperation
    {
        private readonly SubOperationType _subOperationType;
        private readonly OperationStatusInfo _operationStatusInfo;
        private readonly int _itemId;
        private readonly string _itemName;

        public SubOperationType Type { get { return _subOperationType; } }
        public OperationStatusInfo StatusInfo { get { return _operationStatusInfo; } }
        public int ItemId { get { return _itemId; } }
        public string ItemName { get { return _itemName; } }

        /// <summary>
        /// Arguments are stored as given, with no checks; a null itemName stays null.
        /// </summary>
        public SubOperation(SubOperationType type, OperationStatusInfo statusInfo, int itemId, string itemName)
        {
            _subOperationType = type;
            _operationStatusInfo = statusInfo;
            _itemId = itemId;
            _itemName = itemName;
        }
    }
}
