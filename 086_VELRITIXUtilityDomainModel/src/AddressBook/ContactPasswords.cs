/*
 * Three password strings for a contact: SMB login, FTP login and fax.
 */
namespace VELRITIX.Utility.DomainModel.AddressBook;

public class ContactPasswords
{
    public string SmbLoginPasswd { get; set; }
    public string FtpLoginPasswd { get; set; }
    public string FaxPassword { get; set; }
}
