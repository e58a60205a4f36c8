using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.Helpers.Export;

/// <summary>
/// Export for groups
/// </summary>
public class GroupsExporter : OBROVIK.Utility.Common.ImportExport.Exporter<IndvGroupAddressValue>
{
    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="userLanguage">user language</param>
    public GroupsExporter(string userLanguage) : base(userLanguage)
    {
        // Member ids comma separated, as GroupsParser reads them back.
        foreach (var ids in new[] { nameof(IndvGroupAddressValue.IdFTP), nameof(IndvGroupAddressValue.IdSMB), nameof(IndvGroupAddressValue.IdFAX), nameof(IndvGroupAddressValue.IdMail), nameof(IndvGroupAddressValue.IdIFax) })
            ColumnFormaters.Add(ids, new OBROVIK.Utility.Common.ImportExport.ColumnFormater.FormulaFormater<int[]>(id => string.Join(",", id)));
    }

    ///<inheritdoc />
    public override List<string> NotExportedColumns
    {
        get
        {
            // Tracking columns are left out of the group export.
            return ["IdOld", "SubmittedId"];
        }
    }
}
