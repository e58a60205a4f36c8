 

/*
 * Individual address book item contract: read-write Id, SubmittedId and DisplayName;
 * SubmittingData<T> requires it of T.
 */
namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    public interface IAddressBookIndividualItem
    {
        int Id { get; set; }

        int SubmittedId { get; set; }
        string DisplayName { get; set; }

    }
}
