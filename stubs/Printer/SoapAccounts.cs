// Stand-in printer: the accounts on its SOAP side (the account management service, whose account codes 049's user controller offers its device users), read from the job accounting's account table (SnmpJobTables.cs).
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// The device's accounts, each an account_information entry whose group holds its code (and
    /// the code as its name, as the table keeps no names): one per row of the account table
    /// (kmGroupAccountNumber), its row of the other jobs under the device's code OTHER. A read is
    /// an enumeration (create_account_information_enumeration takes a snapshot and the page size,
    /// get_account_information_list answers the next page with OK and the last one with END,
    /// destroy_account_information_enumeration forgets it). No session is needed.
    /// </summary>
    internal sealed partial class SoapServer
    {
        private void AddAccountOperations()
        {
            const string service = "setting/account_management/";
            Operations[service + "create_account_information_enumeration"] = (request, token) => AccountEnumeration(request);
            Operations[service + "get_account_information_list"] = (request, token) => NextPage(request, "OK", "END");
            Operations[service + "destroy_account_information_enumeration"] = (request, token) => CloseEnumeration(request, "OK", "INVALID_VALUE_ERROR");
        }

        private IEnumerable<XElement> AccountEnumeration(XElement request)
        {
            int.TryParse(Child(request, "number"), out var page);
            var accounts = new List<XElement>();
            for (var row = 1; _mib.Get(PrinterMib.AccountCell(1, row)) is { } code; row++)
            {
                var account = code.ToString() == "Other" ? "OTHER" : code.ToString();
                accounts.Add(Qualify(new XElement("account_information", new XElement("group", new XElement("name", account), new XElement("code", account))), request.Name.Namespace));
            }

            return Answer(request, ("result", "OK"), ("enumeration", OpenEnumeration(accounts, page)));
        }
    }
}
