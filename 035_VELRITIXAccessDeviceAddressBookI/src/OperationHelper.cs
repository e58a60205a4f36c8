/*
 * Converts a group operation result into per-record SubOperation entries for the individual
 * address book. GetSubOperations first filters on IndividualOperations, then maps the operation
 * type once through ToSubOperationType and emits one SubOperation per result. The array and the
 * switch list the same twelve types; a type added to the array without a matching case would reach
 * the ArgumentOutOfRangeException.
 */
namespace VELRITIX.AccessDevice.AddressBookIndividualController
{
    using VELRITIX.Utility.DomainModel.AddressBookIndividual;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    
    public static class OperationHelper
    {
        
        /// <summary>
        /// Membership gate for GetSubOperations; operation types outside it produce no entries
        /// instead of an exception.
        /// </summary>
        private static readonly OperationType[] IndividualOperations = new OperationType[] {
                OperationType.AddIndv,
                OperationType.EditIndv,
                OperationType.DeleteIndv,
                OperationType.AddIndvContact,
                OperationType.AddIndvGroup,
                OperationType.EditIndvContact,
                OperationType.EditIndvGroup,
                OperationType.DeleteIndvContact,
                OperationType.DeleteIndvGroup,
                OperationType.AddIndvOneTouchKey,
                OperationType.EditIndvOneTouchKey,
                OperationType.DeleteIndvOneTouchKey};
        
        /// <summary>
        /// Returns an empty list, never null, for operation types outside the set. Otherwise each
        /// result keeps its Status, Id and Name. For example, an EditIndvGroup description with
        /// three results gives three EditIndvGroupRecord entries in the same order.
        /// </summary>
        public static List<SubOperation> GetSubOperations(GroupOperationResultDescription results)
        {
            List<SubOperation> operations = new List<SubOperation>();
            if (IndividualOperations.Contains(results.OperationType))
            {
                SubOperationType subOpType = OperationHelper.ToSubOperationType(results.OperationType);
                operations.AddRange(results.Results.Select(result => new SubOperation(subOpType, result.Status, result.Id, result.Name)));
            }
            return operations;
        }
        
        /// <summary>
        /// Contact operation types map to the Personal sub-operation names. A type with no case
        /// throws ArgumentOutOfRangeException carrying the value.
        /// </summary>
        private static SubOperationType ToSubOperationType(OperationType operationType)
        {
            switch (operationType)
            {
                case OperationType.AddIndv:
                    return SubOperationType.AddNewIndvRecord;
                case OperationType.EditIndv:
                    return SubOperationType.EditIndvRecord;
                case OperationType.DeleteIndv:
                    return SubOperationType.DeleteIndvRecord;
                case OperationType.AddIndvContact:
                    return SubOperationType.AddNewIndvPersonalRecord;
                case OperationType.AddIndvGroup:
                    return SubOperationType.AddNewIndvGroupRecord;
                case OperationType.EditIndvContact:
                    return SubOperationType.EditIndvPersonalRecord;
                case OperationType.EditIndvGroup:
                    return SubOperationType.EditIndvGroupRecord;
                case OperationType.DeleteIndvContact:
                    return SubOperationType.DeleteIndvPersonalRecord;
                case OperationType.DeleteIndvGroup:
                    return SubOperationType.DeleteIndvGroupRecord;
                case OperationType.AddIndvOneTouchKey:
                    return SubOperationType.AddNewIndvOneTouchKeyRecord;
                case OperationType.EditIndvOneTouchKey:
                    return SubOperationType.EditIndvOneTouchKeyRecord;
                case OperationType.DeleteIndvOneTouchKey:
                    return SubOperationType.DeleteIndvOneTouchKeyRecord;
            }
            throw new ArgumentOutOfRangeException("operationType", operationType, null);
        }
    }
}
