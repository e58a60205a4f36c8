/*
 * Plain holder of an account's name and numeric id.
 */
namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{

	public class AccountProperties
	{
		public string AccountName { get; set; }
        public int AccountId { get; set; }
    }
}
