/*
 * Exporter for IndvOneTouchKeyValue records that keeps the base exporter's behaviour and only
 * supplies the property names left out of the export.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.Helpers.Export;

/// <summary>
/// Export for keys
/// </summary>
public class KeysExporter : OBROVIK.Utility.Common.ImportExport.Exporter<IndvOneTouchKeyValue>
{
    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="userLanguage">user language</param>
    public KeysExporter(string userLanguage) : base(userLanguage)
    {
    }

    ///<inheritdoc />
    public override List<string> NotExportedColumns
    {
        get
        {
            // A new list is built on every get, so a caller's edits do not carry over to later
            // calls.
            return ["Detail", "OldId", "SubmittedId"];
        }
    }
}
