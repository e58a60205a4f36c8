/*
 * Plain holder of a contact's SMB and FTP login passwords and its fax password.
 */
namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
	public class ContactPasswords
    {
        public string SmbLoginPasswd { get; set; }

        public string FtpLoginPasswd { get; set; }

        public string FaxPassword { get; set; }
    }
}
