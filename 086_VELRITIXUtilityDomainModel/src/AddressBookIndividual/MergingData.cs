/*
 * Pairs a collection of items with a merging option for data-contract serialization.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    using System.Collections.Generic;

    [DataContract(Name = "mergingData")]
    public class MergingData<T>
    {
        /// <summary>
        /// Appears under the name "keys" on the wire, not under the property name.
        /// </summary>
        [DataMember(Name = "keys")]
        public IEnumerable<T> Items { get; set; }

        [DataMember(Name = "mergingOption")]
        public MergingOptions MergingOption { get; set; }
    }
}
