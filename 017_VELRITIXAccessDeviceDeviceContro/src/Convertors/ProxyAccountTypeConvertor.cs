/*
 * Converts proxy accounts between the SOAP device-settings array of PROXY_ACCOUNT_ENTRY and a UI
 * form: string lists ordered user name, password, service type. Initialize must run first because
 * it stores the nodes' "property" attribute in serviceType. Vo2Ui then keeps only entries whose
 * service type name matches that stored value. Ui2Vo turns one three-item string list back into an
 * array with at most one entry. Initialize and Ui2Vo log exceptions instead of throwing them.
 */
using System.Xml;
using System;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
    using Resources.Strings;

    /// <summary>
    /// Ui2VoConvertor for Proxy account
    /// </summary>
    internal class ProxyAccountTypeConvertor : IPropertyConvertor
    {
        // The logger instance for logging purposes
        private static readonly ILogger<ProxyAccountTypeConvertor> logger = Logger.Create<ProxyAccountTypeConvertor>();
        /// <summary>
        /// Vo2Ui compares each entry's service type name against this value. While it is null, no
        /// non-null entry is returned.
        /// </summary>
        private string serviceType;

        #region IPropertyConvertor Members

        public void Initialize(System.Collections.Generic.List<XmlNode> lstNodes, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
            // Each node overwrites serviceType, so with several nodes the last readable one wins.
            // An empty list leaves the value unchanged.
            for (int count = 0; count < lstNodes.Count; count++)
            {
                try
                {
                    XmlNode node = lstNodes[count];
                    // A node without the attribute makes GetNamedItem return null. The resulting
                    // exception is logged and the loop moves on to the next node.
                    serviceType = node.Attributes.GetNamedItem("property").Value;
                    logger.LogInformation("[Initialize()] Service Type: " + serviceType);
                }
                catch (Exception ex)
                {
                    logger.LogError($"ProxyAccountTypeConvertor.Initialize(): Exception while initializing ProxyAccountTypeConvertor: {ex}");
                }
            }
        }

        public object Vo2Ui(object voValue)
        {
            // Any other input, including null, yields null rather than an empty array.
            if (voValue is PROXY_ACCOUNT_ENTRY[])
            {
                System.Collections.Generic.List<System.Collections.Generic.List<string>> listofProxyAccounts = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
                Types.ProxyAccount proxyAccount = null;
                foreach (PROXY_ACCOUNT_ENTRY proxyAccountEntry in (PROXY_ACCOUNT_ENTRY[])voValue)
                {
                    if (proxyAccountEntry == null)
                    {
                        // Null entries are kept as null placeholders. Unlike real entries, they
                        // bypass the service type filter.
                        listofProxyAccounts.Add(null);
                        continue;
                    }

                    proxyAccount = new Types.ProxyAccount();

                    // Enum ToString gives the member name, which is the text the filter compares
                    // against serviceType.
                    proxyAccount.ServiceType = proxyAccountEntry.service_type.ToString();
                    logger.LogInformation($"[Vo2Ui()] Service Type: {proxyAccount.ServiceType}");

                    // Both branches copy the value unchanged, so null stays null and empty stays
                    // empty; the same holds for the password below.
                    if (proxyAccountEntry.user_name != null)
                    {
                        if (proxyAccountEntry.user_name.Equals(string.Empty))
                        {
                            proxyAccount.UserName = string.Empty;
                        } 
                        else 
                        {
                            proxyAccount.UserName = proxyAccountEntry.user_name;
                        }
                    }
                    else
                    {
                        proxyAccount.UserName = null;
                    }

                    if (proxyAccountEntry.password != null)
                    {
                        if (proxyAccountEntry.password.Equals(string.Empty))
                        {
                            proxyAccount.Password = string.Empty;
                        }
                        else
                        {
                            proxyAccount.Password = proxyAccountEntry.password;
                        }
                    }
                    else
                    {
                        proxyAccount.Password = null;
                    }

                    // This is a case-sensitive match. For example, with serviceType "X", an entry
                    // whose service_type is X is added as [user, password, "X"] and all others are
                    // dropped.
                    if (proxyAccount.ServiceType.Equals(serviceType))
                    {
                        listofProxyAccounts.Add(new System.Collections.Generic.List<string> { proxyAccount.UserName, proxyAccount.Password, proxyAccount.ServiceType });
                    }
                }
                // The result is an object holding an array of List<string>, one list per kept
                // entry.
                return listofProxyAccounts.ToArray();
            }
            return null;
        }

        public object Ui2Vo(object uiValue)
        {
            try
            {
                // Non-enumerable values, null included, return null. An enumerable that is not a
                // List<string> returns an empty array.
                if (uiValue is System.Collections.IEnumerable == false)
                {
                    return null;
                }
                System.Collections.Generic.List<PROXY_ACCOUNT_ENTRY> proxyAccountEntries = new System.Collections.Generic.List<PROXY_ACCOUNT_ENTRY>();
                PROXY_ACCOUNT_ENTRY proxyAccountEntry = null;
                if (uiValue is System.Collections.Generic.List<string>)
                {
                    System.Collections.Generic.List<string> proxyAccounts = uiValue as System.Collections.Generic.List<string>;
                    // Only a list of exactly three items produces an entry; any other count gives
                    // an empty array.
                    if (proxyAccounts.Count == 3)
                    {
                        proxyAccountEntry = new PROXY_ACCOUNT_ENTRY();
                        // Parsing is case-sensitive. An unknown name throws, and the catch turns
                        // that into a null result.
                        proxyAccountEntry.service_type = (SERVICE_TYPE)Enum.Parse(typeof(SERVICE_TYPE), proxyAccounts[2], false);
                        logger.LogInformation($"[Ui2Vo()] Service Type: {proxyAccountEntry.service_type}");
                        // Marks service_type as set so XML serialization includes it.
                        proxyAccountEntry.service_typeSpecified = true;
                        // A null user name or password leaves that field at its default instead of
                        // assigning it.
                        if (proxyAccounts[0] != null)
                        {
                            proxyAccountEntry.user_name = proxyAccountEntry.user_name = proxyAccounts[0];
                        }
                        if (proxyAccounts[1] != null)
                        {
                            proxyAccountEntry.password = proxyAccountEntry.password = proxyAccounts[1];
                        }
                        proxyAccountEntries.Add(proxyAccountEntry);
                    }
                }
                return proxyAccountEntries.ToArray();
            }
            catch (Exception ex)
            {
                // This is logged at debug level only, so the caller sees a failed conversion just
                // as a null return.
                logger.LogDebug($"Exception while converting Proxy Account from UI to VO. Exception: {ex}");
                return null;
            }
        }
        #endregion
    }
}
