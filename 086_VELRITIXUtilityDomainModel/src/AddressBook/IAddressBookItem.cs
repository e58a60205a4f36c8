 

/*
 * Address book item contract: read-write Id, SubmittedId and DisplayName.
 */
namespace VELRITIX.Utility.DomainModel.AddressBook
{
    public interface IAddressBookItem
    {
        int Id { get; set; }

        int SubmittedId { get; set; }
        string DisplayName { get; set; }

    }
}
