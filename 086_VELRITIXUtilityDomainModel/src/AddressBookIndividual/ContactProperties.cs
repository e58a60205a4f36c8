/*
 * Contact property flags; Number through SearchStrings are distinct powers of two from 1 to 1024,
 * and SMB is a second name for Smb (16).
 */
using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    [DataContract(Name = "contactProperty")]
    [Flags]
    public enum ContactProperties
    {
        None = 0,

        Number = 1,

        Name = 2,

        Email = 4,

        Ftp = 8,

        Smb = 16,

        FaxNumber = 32,

        InternetFaxAddress = 64,
        // Members the callers use.
        Fax = 128,
        ID = 256,
        InternetFax = 512,
        SearchStrings = 1024,
        SMB = Smb
    }

}
