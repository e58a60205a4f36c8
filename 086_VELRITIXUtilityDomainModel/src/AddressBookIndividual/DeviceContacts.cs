/*
 * Plain holder of one device contact: device id, number, name, and its email, FTP, SMB, fax and
 * internet fax destinations.
 */
namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
	public class DeviceContacts
	{
		public string deviceId { get; set; }

		public int Number { get; set; }

		public string Name { get; set; }

		public string Email { get; set; }

		public string Ftp { get; set; }

		public string Smb { get; set; }

		public string FaxNumber { get; set; }

		public string InternetFaxAddress { get; set; }
	}
}
