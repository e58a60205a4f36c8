/*
 * Generic data contract holding the added, edited and deleted items of one submission, for any T
 * implementing IAddressBookIndividualItem; the three sequences are independent read-write
 * properties serialized as added, edited and deleted.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    [DataContract(Name = "submittingData")]
    public class SubmittingData<T> where T : IAddressBookIndividualItem
    {
        /// <summary>
        /// Each sequence stays null until set, and deserialization leaves a sequence null when its
        /// member is absent from the data.
        /// </summary>
        private IEnumerable<T> _addedItems;
        private IEnumerable<T> _editedItems;
        private IEnumerable<T> _deletedItems;

        [DataMember(Name = "added")]
        public IEnumerable<T> AddedItems
        {
            get { return _addedItems; }
            set { _addedItems = value; }
        }

        [DataMember(Name = "edited")]
        public IEnumerable<T> EditedItems
        {
            get { return _editedItems; }
            set { _editedItems = value; }
        }

        [DataMember(Name = "deleted")]
        public IEnumerable<T> DeletedItems
        {
            get { return _deletedItems; }
            set { _deletedItems = value; }
        }
    }
}
