/*
 * Pairs one operation type with the per-item results gathered for it. The third constructor seeds
 * the list with a single result.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.AddressBookController
{
    public class GroupOperationResultDescription
    {
        public GroupOperationResultDescription()
        {
        }
        public GroupOperationResultDescription(OperationType type)
        {
            OperationType = type;
        }
        public GroupOperationResultDescription(OperationType type, OperationResultDescription result)
        {
            OperationType = type;
            Results.Add(result);
        }

        /// <summary>
        /// The list starts empty rather than null, so callers can append to Results directly.
        /// </summary>
        public List<OperationResultDescription> Results { get; set; } = new List<OperationResultDescription>();
        public OperationType OperationType { get; set; }
    }
}
