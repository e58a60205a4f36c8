/*
 * Exporter for IndvPersonalAddressValue records that keeps the base exporter's behaviour and only
 * supplies the column names to leave out. The constructor passes the user language straight to the
 * base.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.Helpers.Export;

/// <summary>
/// Export contacts
/// </summary>
public class ContactsExporter : OBROVIK.Utility.Common.ImportExport.Exporter<IndvPersonalAddressValue>
{
    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="userLanguage">user language</param>
    public ContactsExporter(string userLanguage) : base(userLanguage)
    {
    }

    ///<inheritdoc />
    public override List<string> NotExportedColumns 
    {
        get
        {
            // A new list is built on every get, so a caller that edits the result does not change
            // later calls.
            return ["IdOld", "SmbPasswordChanged", "FtpLoginPasswdChanged", "FaxPasswordChanged", "SubmittedId", "InetFAXPaperSize"];
        }
    }
}
