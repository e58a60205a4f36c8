// Stand-in printer: the cloud access accounts on its SOAP side (the device control service's cloud access account information, which 037's cloud access controller reads), kept in memory.
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// The cloud access accounts the device holds: one at its start. A read is an enumeration as
    /// for the media profiles: one list answer with the last record (SUCCESS_LAST_RECORD, the
    /// result 037 reads). No add: 037 sends its added accounts in an encrypted body, which the
    /// stand-in does not read.
    /// </summary>
    internal sealed partial class SoapServer
    {
        private readonly List<XElement> _cloudAccounts = new List<XElement>
        {
            new XElement("cloud_access_account_information", new XElement("cloud_agent_id", 1), new XElement("cloud_agent_name", "Lab cloud"),
                new XElement("cloud_agent_host_name", "localhost"), new XElement("cloud_agent_port_number", 443)),
        };

        private void AddCloudAccessOperations()
        {
            Operations["information/device_control/create_cloud_access_account_information_enumeration"] = (request, token) => OpenEnumeration(request, "SUCCESS");
            Operations["information/device_control/get_cloud_access_account_information_list"] = (request, token) => CloudAccounts(request);
            Operations["information/device_control/destroy_cloud_access_account_information_enumeration"] = (request, token) => CloseEnumeration(request, "SUCCESS", "INVALID_VALUE_ERROR");
        }

        private IEnumerable<XElement> CloudAccounts(XElement request)
        {
            if (!Enumerating(request))
            {
                return Answer(request, ("result", "INVALID_VALUE_ERROR"));
            }

            lock (_cloudAccounts)
            {
                return Answer(request, ("result", "SUCCESS_LAST_RECORD")).Concat(_cloudAccounts.Select(account => Qualify(account, request.Name.Namespace))).ToList();
            }
        }
    }
}
