/*
 * Flag values naming contact properties; each member from Number to Mail is a distinct power of
 * two, so members combine with bitwise OR.
 */
using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBook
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
        InetFax = 512,
        Mail = 1024
    }

}
