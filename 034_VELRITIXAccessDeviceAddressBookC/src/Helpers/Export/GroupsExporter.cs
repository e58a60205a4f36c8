using VELRITIX.Utility.DomainModel.AddressBook;
using OBROVIK.Utility.Common.ImportExport;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.AddressBookController.Helpers.Export
{
    /// <summary>
    /// Represents a Groups exporter.
    /// </summary>
    /// <remarks>Extends <see cref="Exporter"/> for Groups.</remarks>
    public class GroupsExporter : Exporter<GroupAddressValue>
    {
        /// <summary>
        /// The user language is passed to the base exporter.
        /// </summary>
        public GroupsExporter(string userLanguage) : base(userLanguage)
        {
        }

        /// <summary>
        /// Gets the list of columns those shouldn't be exported.
        /// </summary>
        /// <returns></returns>
        public override List<string> NotExportedColumns
        {
            // Only the id bookkeeping columns are left out for groups.
            get
            {
                return new List<string>
                {
                    "IdOld",
                    "SubmittedId"
                };
            }
        }
    }
}
