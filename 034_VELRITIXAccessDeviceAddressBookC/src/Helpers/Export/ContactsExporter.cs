using VELRITIX.Utility.DomainModel.AddressBook;
using OBROVIK.Utility.Common.ImportExport;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.AddressBookController.Helpers.Export
{
    /// <summary>
    /// Represents a Contacts exporter.
    /// </summary>
    /// <remarks>Extends <see cref="Exporter"/> for Contacts.</remarks>
    public class ContactsExporter : Exporter<PersonalAddressValue>
    {
        /// <summary>
        /// The user language is passed to the base exporter.
        /// </summary>
        public ContactsExporter(string userLanguage) : base(userLanguage)
        {
        }

        /// <summary>
        /// Gets the list of columns those shouldn't be exported.
        /// </summary>
        /// <returns></returns>
        public override List<string> NotExportedColumns
        {
            // Columns named here are left out of the export. A new list is built on every read, so
            // callers may change it freely.
            get
            {
                return new List<string>
                {
                    "IdOld",
                    "SmbPasswordChanged",
                    "FtpLoginPasswdChanged",
                    "FaxPasswordChanged",
                    "SubmittedId"
                };
            }
        }
    }
}
