/*
 * Pairs an account's name and id with its usage restrictions.
 */
namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{

	public class DeviceAccounts
	{
		public AccountProperties AccountProperties { get; set; }

		public AccountRestrictions AccountRestrictions { get; set; }
	}
}
