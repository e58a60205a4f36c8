/*
 * Plain holder of one device group's device id, number, name, subname and member count.
 */
namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{

	public class DeviceGroups
	{
		public string DeviceId { get; set; }

		public int Number { get; set; }

		public string Name { get; set; }

		public string Subname { get; set; }

		public int MemberCount { get; set; }
	}
}
