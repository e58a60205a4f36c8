/*
 * Turns a group result into SubOperation records. GetSubOperations checks the group's operation
 * type against a fixed set of address-book operation types. For a type in that set, it maps the
 * type to a SubOperationType and builds one SubOperation from each stored result's status, id and
 * name. For any other operation type it returns an empty list rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.AddressBook;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.AddressBookController
{
    public static class OperationHelper {
        public static List<SubOperation> GetSubOperations(GroupOperationResultDescription results)
        {
            var list = new List<SubOperation>();
            // Checking the set first keeps unsupported types away from GetSubOperationType, whose
            // default branch throws.
            if (_addressBookResultOperations.Contains(results.OperationType))
            {
                var subOperationType = GetSubOperationType(results.OperationType);
                // The sub-operation type is worked out once for the whole group, and the results
                // keep their order. For example, an EditGroup group with three results yields
                // three EditGroup sub-operations.
                list.AddRange(results.Results.Select(a => new SubOperation(subOperationType, a.Status, a.Id, a.Name)));
            }
            return list;
        }

        /// <summary>
        /// Any type added here needs a matching case in GetSubOperationType, or GetSubOperations
        /// will throw ArgumentOutOfRangeException for it.
        /// </summary>
        private static readonly OperationType[] _addressBookResultOperations  =
        {
            OperationType.AddContact, OperationType.AddGroup, OperationType.EditContact, OperationType.EditGroup,
            OperationType.DeleteContact, OperationType.DeleteGroup, OperationType.AddOneTouchKey,
            OperationType.EditOneTouchKey, OperationType.DeleteOneTouchKey
        };

        private static SubOperationType GetSubOperationType(OperationType operationType)
        {
            switch (operationType) 
            {
                case OperationType.AddContact:
                    return SubOperationType.AddContact;
                case OperationType.AddGroup:
                    return SubOperationType.AddGroup;
                case OperationType.EditContact:
                    return SubOperationType.EditContact;
                case OperationType.EditGroup:
                    return SubOperationType.EditGroup;
                case OperationType.DeleteContact:
                    return SubOperationType.DeleteContact;
                case OperationType.DeleteGroup:
                    return SubOperationType.DeleteGroup;
                case OperationType.AddOneTouchKey:
                    return SubOperationType.AddOneTouchKey;
                case OperationType.EditOneTouchKey:
                    return SubOperationType.EditOneTouchKey;
                case OperationType.DeleteOneTouchKey:
                    return SubOperationType.DeleteGroupOneTouchKey;
                default:
                    throw new ArgumentOutOfRangeException(nameof(operationType), operationType,null);
            }
        }
        
    }
}
