/*
 * Converts cloud proxy accounts between PROXY_ACCOUNT_ENTRY arrays and ProxyAccount UI arrays.
 * Vo2Ui keeps only Google Cloud Print accounts and copies their service type, user name and
 * password. Ui2Vo stamps every non-null account with that same service type, so the UI only ever
 * sees and writes that one kind. Both directions pass null elements through as null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    class ProxyAccountConvertor : IPropertyConvertor
    {
        public ProxyAccountConvertor()
        {
        }

        /// <summary>
        /// There is no state to prepare, so both conversions work without this call.
        /// </summary>
        public void Initialize(List<System.Xml.XmlNode> settings, KmwsDeviceController.KmwsProperty property)
        {
        }

        /// <summary>
        /// Method to convert Cloud Proxy from API to UI
        /// </summary>
        /// <param name="source"></param>
        /// <returns>ProxyAccount</returns>
        public object Vo2Ui(object source)
        {
            // Only a PROXY_ACCOUNT_ENTRY array is accepted; null or any other type yields null.
            if (!(source is PROXY_ACCOUNT_ENTRY[])) return null;

            List<ProxyAccount> object2Ui = new List<ProxyAccount>();
            ProxyAccount uiEntry = null;            
            foreach (var Whitelist in (PROXY_ACCOUNT_ENTRY[])source)
            {
                if (Whitelist == null)
                    object2Ui.Add(null);
                else
                {
                    uiEntry = new ProxyAccount();
                    // Read without checking service_typeSpecified. The enum name set here is what
                    // the filter below compares.
                    uiEntry.ServiceType = Whitelist.service_type.ToString();
                    // Null and empty user names are both carried over unchanged, so the UI can
                    // tell a missing name from a blank one.
                    if (Whitelist.user_name != null)
                    {
                        if (Whitelist.user_name.Equals(String.Empty))
                        {
                            uiEntry.UserName = String.Empty;
                        }
                        else
                        {
                            uiEntry.UserName = Whitelist.user_name;
                        }
                    }
                    else
                    {
                        uiEntry.UserName = null;
                    }
                    // A null password leaves Password unassigned on the new ProxyAccount.
                    if (Whitelist.password != null)
                    {
                        if (Whitelist.password.Equals(String.Empty))
                        {
                            uiEntry.Password = String.Empty;
                        }
                        else
                        {
                            uiEntry.Password = Whitelist.password;
                        }
                    }
                    // Accounts of any other service type are converted and then discarded, so the
                    // returned array can be shorter than the input; for example, two entries with
                    // one GOOGLE_CLOUD_PRINT give one account.
                    if (uiEntry.ServiceType.Equals(SERVICE_TYPE.GOOGLE_CLOUD_PRINT.ToString()))
                    {
                        object2Ui.Add(uiEntry);
                    }                    
                }
            }          
            return object2Ui.ToArray();
        }

        /// <summary>
        /// Method to convert Cloud Proxy from UI to API
        /// </summary>
        /// <param name="source"></param>
        /// <returns>PROXY_ACCOUNT_ENTRY[]</returns>
        public object Ui2Vo(object source)
        {
            try
            {
                // Elements must be ProxyAccount or null. Any other element type throws in the
                // cast, and the bare catch returns null without logging.
                if (!(source is System.Collections.IEnumerable)) return null;

                List<PROXY_ACCOUNT_ENTRY> ui2Vo = new List<PROXY_ACCOUNT_ENTRY>();
                PROXY_ACCOUNT_ENTRY voEntry = null;                
                foreach (ProxyAccount proxyAccount in (IEnumerable)source)
                {
                    if (proxyAccount == null)
                        ui2Vo.Add(null);
                    else
                    {
                        voEntry = new PROXY_ACCOUNT_ENTRY();
                        // The UI's ServiceType is not read: every account is written as
                        // GOOGLE_CLOUD_PRINT with its Specified flag set.
                        voEntry.service_type = SERVICE_TYPE.GOOGLE_CLOUD_PRINT;
                        voEntry.service_typeSpecified = true;
                        // A null user name or password leaves the SOAP field unset, while an empty
                        // string is passed through as it is.
                        if(proxyAccount.UserName != null)
                        {
                            voEntry.user_name = voEntry.user_name = proxyAccount.UserName;
                        }
                        if(proxyAccount.Password != null)
                        {
                            voEntry.password = voEntry.password = proxyAccount.Password;
                        }                       
                        ui2Vo.Add(voEntry);
                    }
                }
                return ui2Vo.ToArray();
            }
            catch
            {
                return null;
            }
        }
    }
}
