/*
 * Maps seven ContactProperties values to the column names of the contact table that
 * AddressBookConverter reads, for example Name to display_name.
 */
using VELRITIX.Utility.DomainModel.AddressBook;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.AddressBook.Converters
{
    public class ContactPropertyToDbNameConverter
    {
        /// <summary>
        /// The map is shared and static. Looking up a property that isn't listed here with the
        /// indexer throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<ContactProperties, string> Map = new Dictionary<ContactProperties, string>()
        {
            { ContactProperties.ID, "contact_id" },
            { ContactProperties.Name, "display_name" },
            { ContactProperties.Mail, "mail_address" },
            { ContactProperties.Ftp, "ftp_host_name" },
            { ContactProperties.Smb, "smb_host_name" },
            { ContactProperties.Fax, "fax_number" },
            { ContactProperties.InetFax, "inet_fax_address" },
        };
    }
}
