using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using System.Linq;
namespace VELRITIX.Worker.AddressBookIndividual.Helpers
{
    public partial class DataSubmitter
    {
        /// <summary>
        /// Returns the ids of the contacts or groups being deleted in this run, like
        /// GetAvailablePropertyIndexes does for entries. Null data or no deletions gives an empty
        /// list.
        /// </summary>
        private System.Collections.Generic.List<int> GetAvailableGroupIndexes<T>(SubmittingData<T> items) where T : IAddressBookIndividualItem
        {
            if (items == null || items.DeletedItems == null)
            {
                return new System.Collections.Generic.List<int>();
            }

            return items.DeletedItems.Select(p => p.Id).ToList();
        }
    }
}
