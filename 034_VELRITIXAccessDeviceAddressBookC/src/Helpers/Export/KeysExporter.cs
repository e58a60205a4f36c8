using VELRITIX.Utility.DomainModel.AddressBook;
using OBROVIK.Utility.Common.ImportExport;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.AddressBookController.Helpers.Export
{
    /// <summary>
    /// Represents a Keys exporter.
    /// </summary>
    /// <remarks>Extends <see cref="Exporter"/> for Keys.</remarks>
    public class KeysExporter : Exporter<OneTouchKeyValue>
    {
        /// <summary>
        /// The user language is passed to the base exporter.
        /// </summary>
        public KeysExporter(string userLanguage) : base(userLanguage)
        {
        }

        /// <summary>
        /// Gets the list of columns those shouldn't be exported.
        /// </summary>
        /// <returns></returns>
        public override List<string> NotExportedColumns
        {
            // Only the id bookkeeping columns are left out for one-touch keys.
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
