/*
 * Checks lists of IPv4 or IPv6 protocol filters against the protocol names a device capability
 * entry allows. Each subclass supplies the capability key through GetPropertyId, and the allowed
 * names are read from Capability on first use and cached for the life of the instance. A filter
 * passes when every protocol flag it sets to true has its name in that list; flags that are null
 * or false are never checked. The first failing filter makes the whole value invalid.
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.SupportedParametersValidators
{
    /// <summary>
    /// Subclasses only choose which capability entry supplies the allowed names; all checking logic
    /// lives here.
    /// </summary>
    internal abstract class InetProtocolFilterValidator : SupportedParametersBaseValidator
    {
        /// <summary>
        /// These names are matched with List&lt;string&gt;.Contains, which compares exactly and
        /// case-sensitively, so each must match the capability text as written, including the mixed
        /// case of ThinPrint.
        /// </summary>
        public const string LPD = "LPD"; 
        public const string FTP = "FTP"; 
        public const string IPP = "IPP"; 
        public const string IPPS = "IPPS"; 
        public const string HTTP = "HTTP"; 
        public const string HTTPS = "HTTPS"; 
        public const string SNMP = "SNMP"; 
        public const string RAW_PORT = "RAW_PORT";
        public const string THINPRINT = "ThinPrint";
        public const string NETBEUI = "NETBEUI";
        public const string KM_WSDL = "KM_WSDL";
        public const string KM_WSDL_SSL = "KM_WSDL_SSL";
        public const string ESCL = "ESCL";
        public const string ESCL_SSL = "ESCL_SSL";
        public const string REST = "REST";
        public const string REST_SSL = "REST_SSL";
        public const string RFB = "RFB";
        public const string RFB_SSL = "RFB_SSL";
        public const string ENHANCED_RFB_SSL = "ENHANCED_RFB_SSL";
        public const string GCP_LOCAL_PRINT = "GCP_LOCAL_PRINT";
        public const string BONJOUR = "BONJOUR";
        public const string XJMF = "XJMF";
        public const string XJMF_TLS = "XJMF_TLS";
        public const string WSD = "WSD";


        /// <summary>
        /// Cache of the allowed names; filled by the first ValidPortList read and not refreshed
        /// afterwards.
        /// </summary>
        private List<string> _idValueList = null;

        /// <summary>
        /// Returns the Capability key whose values are the allowed protocol names.
        /// </summary>
        protected abstract int GetPropertyId();

        protected List<string> ValidPortList
        {
            get
            {
                // Only a non-null result is cached; if the entry is null the lookup is repeated on
                // each access.
                if (this._idValueList == null) this._idValueList = Capability[GetPropertyId()];
                return this._idValueList;
            }
        }

        /// <summary>
        /// Values that are not an IList, or lists of some other element type, are accepted.
        /// </summary>
        public override bool IsValid(object value)
        {
            bool result = true;

            if (value is IList ips)
            {
                // All allowed-name lookups are done once per call, before any filter is examined,
                // so the per-filter test below is only boolean logic.
                bool validLPD = this.ValidPortList.Contains(LPD);
                bool validFTP = this.ValidPortList.Contains(FTP);
                bool validIPP = this.ValidPortList.Contains(IPP);
                bool validIPPS = this.ValidPortList.Contains(InetProtocolFilterValidator.IPPS);
                bool validHTTP = this.ValidPortList.Contains(InetProtocolFilterValidator.HTTP);
                bool validHTTPS = this.ValidPortList.Contains(InetProtocolFilterValidator.HTTPS);
                bool validSNMP = this.ValidPortList.Contains(InetProtocolFilterValidator.SNMP);
                bool validRawPort = this.ValidPortList.Contains(InetProtocolFilterValidator.RAW_PORT);
                bool validThinPrint = this.ValidPortList.Contains(InetProtocolFilterValidator.THINPRINT);
                bool validNetBeui = this.ValidPortList.Contains(InetProtocolFilterValidator.NETBEUI);
                bool validBravaLia = this.ValidPortList.Contains(InetProtocolFilterValidator.KM_WSDL);
                bool validBravaLiaSsl = this.ValidPortList.Contains(InetProtocolFilterValidator.KM_WSDL_SSL);
                bool validEscl = this.ValidPortList.Contains(InetProtocolFilterValidator.ESCL);
                bool validEsclSsl = this.ValidPortList.Contains(InetProtocolFilterValidator.ESCL_SSL);
                bool validRest = this.ValidPortList.Contains(InetProtocolFilterValidator.REST);
                bool validRestSsl = this.ValidPortList.Contains(InetProtocolFilterValidator.REST_SSL);
                bool validRfb = this.ValidPortList.Contains(InetProtocolFilterValidator.RFB);
                bool validRfbSsl = this.ValidPortList.Contains(InetProtocolFilterValidator.RFB_SSL);
                bool validEnhancedRfb = this.ValidPortList.Contains(InetProtocolFilterValidator.ENHANCED_RFB_SSL);
                bool validGmpLocalPrint = this.ValidPortList.Contains(InetProtocolFilterValidator.GCP_LOCAL_PRINT);
                bool validBonjour = this.ValidPortList.Contains(InetProtocolFilterValidator.BONJOUR);
                bool validXjmf = this.ValidPortList.Contains(InetProtocolFilterValidator.XJMF);
                bool validXjmfTls = this.ValidPortList.Contains(InetProtocolFilterValidator.XJMF_TLS);
                bool validWsd = this.ValidPortList.Contains(InetProtocolFilterValidator.WSD);

                // The element type is read from the list's generic interfaces, so a
                // List<IPv4Filter> matches here while an ArrayList holding filters matches neither
                // branch and is accepted.
                if (value is IEnumerable<IPv4Filter>)
                {
                    foreach (IPv4Filter ipProtocol in ips)
                    {
                        // Each term passes when the flag is null or false, or when the name is
                        // allowed; for example HTTP = true with "HTTP" missing fails the filter,
                        // while HTTP = null passes whatever the list holds.
                        if ((!ipProtocol.LPD.GetValueOrDefault() || validLPD) &&
                            (!ipProtocol.FTP.GetValueOrDefault() || validFTP) &&
                            (!ipProtocol.IPP.GetValueOrDefault() || validIPP) &&
                            (!ipProtocol.IPPS.GetValueOrDefault() || validIPPS) &&
                            (!ipProtocol.HTTP.GetValueOrDefault() || validHTTP) &&
                            (!ipProtocol.HTTPS.GetValueOrDefault() || validHTTPS) &&
                            (!ipProtocol.SNMP.GetValueOrDefault() || validSNMP) &&
                            (!ipProtocol.RAW_PORT.GetValueOrDefault() || validRawPort) &&
                            (!ipProtocol.THINPRINT.GetValueOrDefault() || validThinPrint) &&
                            (!ipProtocol.NETBEUI.GetValueOrDefault() || validNetBeui) &&
                            (!ipProtocol.KM_WSDL.GetValueOrDefault() || validBravaLia) &&
                            (!ipProtocol.KM_WSDL_SSL.GetValueOrDefault() || validBravaLiaSsl) &&
                            (!ipProtocol.ESCL.GetValueOrDefault() || validEscl) &&
                            (!ipProtocol.ESCL_SSL.GetValueOrDefault() || validEsclSsl) &&
                            (!ipProtocol.REST.GetValueOrDefault() || validRest) &&
                            (!ipProtocol.REST_SSL.GetValueOrDefault() || validRestSsl) &&
                            (!ipProtocol.RFB.GetValueOrDefault() || validRfb) &&
                            (!ipProtocol.RFB_SSL.GetValueOrDefault() || validRfbSsl) &&
                            (!ipProtocol.ENHANCED_RFB_SSL.GetValueOrDefault() || validEnhancedRfb) &&
                            (!ipProtocol.GCP_LOCAL_PRINT.GetValueOrDefault() || validGmpLocalPrint) &&
                            (!ipProtocol.BONJOUR.GetValueOrDefault() || validBonjour) &&
                            (!ipProtocol.XJMF.GetValueOrDefault() || validXjmf) &&
                            (!ipProtocol.XJMF_TLS.GetValueOrDefault() || validXjmfTls) &&
                            (!ipProtocol.WSD.GetValueOrDefault() || validWsd)
                        ) continue;

                        // One failing filter decides the result, so the rest are not examined.
                        result = false;
                        break;
                    }
                }
                else if (value is IEnumerable<IPv6Filter>)
                {
                    // Same test for IPv6 filters, using the same names read from this subclass's
                    // capability key.
                    foreach (IPv6Filter ipProtocol in ips)
                    {
                        if ((!ipProtocol.LPD.GetValueOrDefault() || validLPD) &&
                            (!ipProtocol.FTP.GetValueOrDefault() || validFTP) &&
                            (!ipProtocol.IPP.GetValueOrDefault() || validIPP) &&
                            (!ipProtocol.IPPS.GetValueOrDefault() || validIPPS) &&
                            (!ipProtocol.HTTP.GetValueOrDefault() || validHTTP) &&
                            (!ipProtocol.HTTPS.GetValueOrDefault() || validHTTPS) &&
                            (!ipProtocol.SNMP.GetValueOrDefault() || validSNMP) &&
                            (!ipProtocol.RAW_PORT.GetValueOrDefault() || validRawPort) && 
                            (!ipProtocol.THINPRINT.GetValueOrDefault() || validThinPrint) && 
                            (!ipProtocol.NETBEUI.GetValueOrDefault() || validNetBeui) && 
                            (!ipProtocol.KM_WSDL.GetValueOrDefault() || validBravaLia) &&
                            (!ipProtocol.KM_WSDL_SSL.GetValueOrDefault() || validBravaLiaSsl) &&
                            (!ipProtocol.ESCL.GetValueOrDefault() || validEscl) &&
                            (!ipProtocol.ESCL_SSL.GetValueOrDefault() || validEsclSsl) &&
                            (!ipProtocol.REST.GetValueOrDefault() || validRest) &&
                            (!ipProtocol.REST_SSL.GetValueOrDefault() || validRestSsl) &&
                            (!ipProtocol.RFB.GetValueOrDefault() || validRfb) &&
                            (!ipProtocol.RFB_SSL.GetValueOrDefault() || validRfbSsl) &&
                            (!ipProtocol.ENHANCED_RFB_SSL.GetValueOrDefault() || validEnhancedRfb) &&
                            (!ipProtocol.GCP_LOCAL_PRINT.GetValueOrDefault() || validGmpLocalPrint) &&
                            (!ipProtocol.BONJOUR.GetValueOrDefault() || validBonjour) &&
                            (!ipProtocol.XJMF.GetValueOrDefault() || validXjmf) &&
                            (!ipProtocol.XJMF_TLS.GetValueOrDefault() || validXjmfTls) &&
                            (!ipProtocol.WSD.GetValueOrDefault() || validWsd)
                        ) continue;

                        // As above, the first failing IPv6 filter ends the check.
                        result = false;
                        break;
                    }
                }
            }

            // True unless a filter set a protocol that the capability list does not name.
            return result;
        }
    }
}
