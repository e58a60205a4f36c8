/*
 * Exporter for IndvAddressValue records. The constructor registers formatters that turn the
 * IdAccounts and IdUsers string lists into single comma-joined cells, and NotExportedColumns names
 * the properties to leave out, among them the list objects IndvAccountList and UserList.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.Helpers.Export;

/// <summary>
/// Export for properties
/// </summary>
public class PropertiesExporter : OBROVIK.Utility.Common.ImportExport.Exporter<IndvAddressValue>
{
    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="userLanguage">user language</param>
    public PropertiesExporter(string userLanguage) : base(userLanguage)
    {
        // Accounts and users comma separated, as PropertiesParser reads them back.
        ColumnFormaters.Add(nameof(IndvAddressValue.IdAccounts), new OBROVIK.Utility.Common.ImportExport.ColumnFormater.FormulaFormater<List<string>>(ids => string.Join(",", ids)));
        // Example: users ["a","b"] become the cell "a,b", and an empty list gives an empty cell.
        ColumnFormaters.Add(nameof(IndvAddressValue.IdUsers), new OBROVIK.Utility.Common.ImportExport.ColumnFormater.FormulaFormater<List<string>>(ids => string.Join(",", ids)));
    }

    ///<inheritdoc />
    public override List<string> NotExportedColumns 
    {
        get
        {
            // The list-valued IndvAccountList and UserList are excluded here, while IdAccounts and
            // IdUsers are exported through the formatters above.
            return ["Id", "IdOld", "NumberList", "NewAddbook", "IndvAccountList", "UserList", "ClipBoardLockObj", "ClipBoardItems", "ClipBoardItemsDeviceID", "SubmittedId"];
        }
    }
}
