/*
 * Converts POP3 user settings in both directions, between the SOAP-side NETWORK_SETTING_ENTRY and
 * a list of POP3User UI objects. Vo2Ui walks each POP3_USER_ENTRY by reflection and pairs its
 * snake_case fields with PascalCase UI properties through CapitalizePropertyName. It honours the
 * paired *Specified flags, then copies certificate validation settings onto the users by list
 * position. Ui2Vo reverses this: it sets each Specified flag from whether the UI value is null,
 * fills the entry through the same reflection pairing, and builds a certificate entry alongside
 * each non-null user. Enum values travel as fixed strings, and both directions use the same
 * spellings, so a round trip keeps them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;

using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.Common.Log;
using VELRITIX.AccessDevice.DeviceController.Core.Is;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    class Pop3UsersConvertor:IPropertyConvertor
    {
        /// <summary>
        /// Shared by all instances and written to only when Ui2Vo catches an exception.
        /// </summary>
        private static readonly ILogger<Pop3UsersConvertor> Logger = OBROVIK.Utility.Common.Log.Logger.Create<Pop3UsersConvertor>();
        public Pop3UsersConvertor()
        {
        }

        /// <summary>
        /// There is nothing to set up: the converter keeps no state, so Vo2Ui and Ui2Vo work
        /// without this call.
        /// </summary>
        public void Initialize(List<System.Xml.XmlNode> settings, KmwsDeviceController.KmwsProperty property)
        {
        }

        /// <summary>
        /// Method to convert pop3users from API to UI
        /// </summary>
        /// <param name="source"></param>
        /// <returns>POP3User</returns>
        public object Vo2Ui(object source)
        {
            // Anything other than a NETWORK_SETTING_ENTRY, including null, yields null rather than
            // an empty list.
            if (!(source is NETWORK_SETTING_ENTRY)) return null;
            
                // The result keeps one slot per pop3_users element, and null elements stay null,
                // so indexes match the source array; the certificate pass below relies on these
                // indexes.
                List<POP3User> object2Ui = new List<POP3User>();
                NETWORK_SETTING_ENTRY nv = (source as NETWORK_SETTING_ENTRY);                

                // pop3_users and pop3.certificate_validation_setting are handled independently, so
                // either may be null and the other still converts.
                if (nv?.pop3_users != null)
                {
                    foreach (var pop3User in nv?.pop3_users)
                    {
                        if (pop3User == null)
                            object2Ui.Add(null);
                        else
                        {
                            POP3User uiEntry = new POP3User();
                            // Every public property of the entry is visited, covering both the
                            // value properties and their bool *Specified companions. A value
                            // property is written only while its companion is visited, so its own
                            // visit does nothing unless it is a string or the auth setting.
                            foreach (PropertyInfo pinfo in pop3User.GetType().GetTypeInfo().GetProperties())
                            {
                                // Removing the suffix lets a flag such as port_numberSpecified
                                // resolve to its value property port_number; plain property names
                                // pass through unchanged.
                                string propertyName = pinfo.Name.Replace("Specified", "");

                                PropertyInfo propertyInfo = pinfo.DeclaringType.GetTypeInfo().GetProperty(propertyName);

                                // Maps the snake_case field to the UI name, e.g.
                                // delete_email_after_retrieval becomes DeleteEmailAfterRetrieval.
                                // A field with no UI counterpart gets null here and is skipped,
                                // apart from the auth setting handled below.
                                PropertyInfo uiPropertyInfo = uiEntry.GetType().GetTypeInfo().GetProperty(CapitalizePropertyName(propertyName).Replace("_", ""));

                                if (uiPropertyInfo != null && propertyInfo != null)
                                {                                    
                                    // An unset flag makes the UI property null even when the value
                                    // property holds a default, so the UI can tell "not provided"
                                    // from a real value.
                                    if (pinfo.PropertyType == typeof(bool) && pinfo.Name.EndsWith("Specified"))
                                    {
                                        object propertyValue = null;
                                        // ON_OFF_TYPE becomes its enum member name, the same text
                                        // that Ui2Vo parses back with Enum.Parse.
                                        if (propertyInfo.PropertyType == typeof(ON_OFF_TYPE))
                                            propertyValue = propertyInfo.GetValue(pop3User, null).ToString();
                                        else if (propertyInfo.PropertyType == typeof(SSL_ENCRYPTION_TYPE))
                                        {
                                            propertyValue = propertyInfo.GetValue(pop3User, null);
                                            if (propertyValue != null)
                                            {
                                                // The UI labels differ from the enum names: OVER_SSL
                                                // is shown as "TLS" and the enum's TLS as
                                                // "STARTTLS". Ui2Vo applies the inverse mapping.
                                                switch ((SSL_ENCRYPTION_TYPE)Enum.Parse(typeof(SSL_ENCRYPTION_TYPE), propertyValue.ToString()))
                                                {
                                                    case SSL_ENCRYPTION_TYPE.OFF:
                                                        propertyValue = "Off"; break;
                                                    case SSL_ENCRYPTION_TYPE.OVER_SSL:
                                                        propertyValue = "TLS"; break;
                                                    case SSL_ENCRYPTION_TYPE.TLS:
                                                        propertyValue = "STARTTLS"; break;
                                                }
                                            }
                                        }
                                        else if (propertyInfo.PropertyType == typeof(int))
                                            propertyValue = Convert.ToInt32(propertyInfo.GetValue(pop3User, null));

                                        // Value types other than the three handled above leave
                                        // propertyValue null, so the UI property is cleared for
                                        // them.
                                        uiPropertyInfo.SetValue(uiEntry,
                                            ((bool)pinfo.GetValue(pop3User, null)) ? propertyValue : null, null);
                                    }
                                    else if (pinfo.PropertyType == typeof(string))
                                    {
                                        // String fields have no Specified flag and are copied as
                                        // they are, null included.
                                        uiPropertyInfo.SetValue(uiEntry, propertyInfo.GetValue(pop3User, null), null);
                                    }
                                }
                                else if (pinfo.PropertyType == typeof(POP3_PROXY_AUTHENTICATION_SETTING_ENTRY))
                                {
                                    // Reached when no matching UI property was found, so the
                                    // nested auth entry is flattened by hand into AuthMode,
                                    // AuthUsername and AuthPassword.
                                    POP3_PROXY_AUTHENTICATION_SETTING_ENTRY authelement = (POP3_PROXY_AUTHENTICATION_SETTING_ENTRY)propertyInfo.GetValue(pop3User, null);
                                    string authMode = null;
                                    if (authelement != null)
                                    {
                                        // The mode is read without checking modeSpecified. A mode
                                        // other than BASIC or O_AUTH2 leaves AuthMode null, while
                                        // the user name and password are still copied.
                                        POP3_PROXY_AUTHENTICATION_SETTING_TYPE mode = (POP3_PROXY_AUTHENTICATION_SETTING_TYPE)Enum.Parse(typeof(POP3_PROXY_AUTHENTICATION_SETTING_TYPE), authelement.mode.ToString());
                                        switch (mode)
                                        {
                                            case POP3_PROXY_AUTHENTICATION_SETTING_TYPE.BASIC:
                                                authMode = "Basic";
                                                break;
                                            case POP3_PROXY_AUTHENTICATION_SETTING_TYPE.O_AUTH2:
                                                authMode = "OAuth2";
                                                break;
                                            default:
                                                break;
                                        }
                                        uiEntry.AuthMode = authMode;                                        
                                        uiEntry.AuthUsername = authelement.user_name;                                        
                                        uiEntry.AuthPassword = authelement.password;
                                    }
                                }

                            }
                            object2Ui.Add(uiEntry);
                        }
                    }
                }

                //Convert Certificate values from VO to UI
                if (nv?.pop3?.certificate_validation_setting != null)
                {
                    // i counts the non-null settings seen so far and selects the user at the same
                    // position, so the second non-null setting goes to object2Ui[1].
                    int i = 0;
                    foreach (var object2POP in nv?.pop3?.certificate_validation_setting)
                    {
                        if (object2POP == null)
                            object2Ui.Add(null);
                        else
                        {
                            // A scratch POP3User collects the converted certificate fields and
                            // never enters the result list itself.
                            POP3User uiEntry = new POP3User();
                            foreach (PropertyInfo pinfo in object2POP.GetType().GetTypeInfo().GetProperties())
                            {
                                string propertyName = pinfo.Name.Replace("Specified", "");

                                PropertyInfo propertyInfo = pinfo.DeclaringType.GetTypeInfo().GetProperty(propertyName);

                                // Uses the same name mapping as for users, e.g.
                                // certificate_verification becomes CertificateVerification and
                                // user_revocation_mode becomes UserRevocationMode.
                                PropertyInfo uiPropertyInfo = uiEntry.GetType().GetTypeInfo().GetProperty(CapitalizePropertyName(propertyName).Replace("_", ""));

                                if (uiPropertyInfo != null && propertyInfo != null)
                                {
                                    object propertyValue = null;
                                    // The value field and its *Specified flag both resolve to the
                                    // same enum property here, so the enum name is written
                                    // whatever the flag says; for example, LEVEL_2 becomes
                                    // "LEVEL_2".
                                    if (propertyInfo.PropertyType == typeof(REVOCATION_TYPE) || propertyInfo.PropertyType == typeof(SERVER_CERTIFICATION_TYPE))
                                    {
                                        propertyValue = propertyInfo.GetValue(object2POP, null).ToString();
                                        uiPropertyInfo.SetValue(uiEntry, propertyValue.ToString(), null);
                                    }
                                    else if (propertyInfo.PropertyType == typeof(CERTIFICATE_SIGNATURE_HASH_TYPE[]))
                                    {
                                        // A null hash array leaves CertificateSigning unset.
                                        // Otherwise each hash type becomes its name, e.g. [SHA1,
                                        // SHA2] gives ["SHA1", "SHA2"].
                                        propertyValue = propertyInfo.GetValue(object2POP, null);
                                        if(propertyValue != null)
                                        {
                                            IList hashList = (IList)propertyValue;
                                            var stringList = new List<string>();
                                            foreach (var hashValue in hashList)
                                            {
                                                stringList.Add(hashValue.ToString());
                                            }
                                            uiPropertyInfo.SetValue(uiEntry, stringList);
                                        }
                                    }
                                }
                            }
                            // Only the certificate fields are copied onto the user already in the
                            // list at that position, if any; the temporary uiEntry is dropped.
                            if (i < object2Ui.Count && object2Ui[i] != null)
                            {
                                object2Ui[i].CertificateVerification = uiEntry.CertificateVerification;
                                object2Ui[i].CertificateSigning = uiEntry.CertificateSigning;
                                object2Ui[i].UserRevocationMode = uiEntry.UserRevocationMode;
                            }
                            i++;
                        }
                    }
                }

                // Returns the List<POP3User> itself, not an array; because Ui2Vo accepts any
                // IEnumerable of POP3User, the result can be fed straight back.
                return object2Ui;
           
        }       

        /// <summary>
        /// Joins the '_'-separated segments with the first letter of each upper-cased, e.g.
        /// pops_protocol_mode gives PopsProtocolMode and timeout gives Timeout, while null gives
        /// null. An empty segment, as from an empty string or a leading, trailing or doubled
        /// underscore, makes Substring throw.
        /// </summary>
        string CapitalizePropertyName(string str)
        {
            string model = null;
            if (str != null)
            {
                foreach (string s in str.Split('_'))
                {
                    // model starts as null, and C# concatenation treats null as empty, so the
                    // first segment begins the string.
                    model = model + s.Substring(0, 1).ToUpper() + s.Substring(1);
                }
            }
            return model;
        }

        /// <summary>
        /// Method to convert pop3users from UI to API
        /// </summary>
        /// <param name="source"></param>
        /// <returns>NETWORK_SETTING_ENTRY</returns>
        public object Ui2Vo(object source)
        {
            try
            {
                // Only an IEnumerable is accepted. Each element must be a POP3User or null,
                // because the typed foreach casts it and any other type throws into the catch
                // below.
                if (!(source is System.Collections.IEnumerable)) return null;

                List<POP3_USER_ENTRY> ui2Vo = new List<POP3_USER_ENTRY>();
                // Users and certificate settings are built as parallel lists, and a certificate
                // entry is added only for a non-null user.
                List<SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY> certList = new List<SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY>();
                NETWORK_SETTING_ENTRY Nv = new NETWORK_SETTING_ENTRY();
                foreach (POP3User uiPop3User in (IEnumerable)source)
                {
                    if (uiPop3User == null)
                        ui2Vo.Add(null);
                    else
                    {
                        POP3_USER_ENTRY voEntry = new POP3_USER_ENTRY();
                        // Each Specified flag is true exactly when the UI value is present. The
                        // reflection loop below copies only flagged values, so a null UI field
                        // leaves the SOAP field at its default and unflagged.
                        voEntry.apop_modeSpecified = (uiPop3User.ApopMode != null);
                        voEntry.cover_page_modeSpecified = (uiPop3User.CoverPageMode != null);
                        voEntry.enable_modeSpecified = (uiPop3User.EnableMode != null);
                        voEntry.delete_email_after_retrievalSpecified = (uiPop3User.DeleteEmailAfterRetrieval != null);
                        voEntry.port_numberSpecified = uiPop3User.PortNumber.HasValue;
                        voEntry.timeoutSpecified = uiPop3User.Timeout.HasValue;
                        voEntry.email_size_limitSpecified = uiPop3User.EmailSizeLimit.HasValue;
                        voEntry.pops_protocol_modeSpecified = uiPop3User.PopsProtocolMode != null;
                        // A proxy auth entry is always attached, even when AuthMode, AuthUsername
                        // and AuthPassword are all null; only its modeSpecified records whether a
                        // mode was given.
                        voEntry.proxy_authentication_setting = new POP3_PROXY_AUTHENTICATION_SETTING_ENTRY();                       
                        voEntry.proxy_authentication_setting.modeSpecified = uiPop3User.AuthMode != null;
                        SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY server = new SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY();
                        // These flags mirror whether the UI values are null, while the values
                        // themselves are set after the loop from fixed string tables.
                        server.certificate_verificationSpecified = uiPop3User.CertificateVerification != null;
                        server.user_revocation_modeSpecified = uiPop3User.UserRevocationMode != null;
                        
                        // Visits the SOAP entry's properties. Because the flags were set first,
                        // reading a *Specified property tells whether its value property should be
                        // filled from the UI.
                        foreach (PropertyInfo pinfo in voEntry.GetType().GetTypeInfo().GetProperties())
                        {
                            string propertyName = pinfo.Name.Replace("Specified", "");
                                
                            PropertyInfo propertyInfo = pinfo.DeclaringType.GetTypeInfo().GetProperty(propertyName);
                                
                            PropertyInfo uiPropertyInfo = uiPop3User.GetType().GetTypeInfo().GetProperty(CapitalizePropertyName(propertyName).Replace("_",""));

                            if (propertyInfo != null && uiPropertyInfo != null)
                            {                                    
                                // A false flag skips the field entirely and leaves its value at
                                // the type default.
                                if (pinfo.PropertyType == typeof(bool) && (bool)pinfo.GetValue(voEntry, null) == true)
                                {
                                    object propertyValue = uiPropertyInfo.GetValue(uiPop3User, null);
                                    if (propertyInfo.PropertyType == typeof(ON_OFF_TYPE))
                                    {
                                        // The UI string must match an ON_OFF_TYPE member name
                                        // exactly, including case. Any other text makes Enum.Parse
                                        // throw, and the catch then makes the whole conversion
                                        // return null.
                                        propertyInfo.SetValue(voEntry, (ON_OFF_TYPE)Enum.Parse(typeof(ON_OFF_TYPE), propertyValue.ToString()), null);
                                    }
                                    else if (propertyInfo.PropertyType == typeof(SSL_ENCRYPTION_TYPE))
                                    {
                                        string str= propertyValue as string;
                                        SSL_ENCRYPTION_TYPE sslType = SSL_ENCRYPTION_TYPE.OFF;
                                        // This is the inverse of the Vo2Ui labels. An unrecognised
                                        // label falls back to OFF while the flag stays set.
                                        switch (str)
                                        {
                                            case "Off":
                                                sslType = SSL_ENCRYPTION_TYPE.OFF; break;
                                            case "TLS":
                                                sslType = SSL_ENCRYPTION_TYPE.OVER_SSL; break;
                                            case "STARTTLS":
                                                sslType = SSL_ENCRYPTION_TYPE.TLS; break;
                                        }
                                        propertyInfo.SetValue(voEntry, sslType, null);
                                    }
                                        
                                    else if (propertyInfo.PropertyType == typeof(int))
                                        propertyInfo.SetValue(voEntry, propertyValue, null);
                                }
                                else if (pinfo.PropertyType == typeof(string))             
                                {
                                    // Strings are copied unconditionally, null included.
                                    propertyInfo.SetValue(voEntry, uiPropertyInfo.GetValue(uiPop3User, null), null);
                                }
                            }
                            else if (propertyName.Equals("proxy_authentication_setting"))
                            {
                                // "Basic" and "OAuth2" are the only recognised modes. Any other
                                // non-null text leaves mode at its default while modeSpecified is
                                // still true.
                                if(uiPop3User.AuthMode != null)
                                {
                                    switch (uiPop3User.AuthMode)
                                    {
                                        case "Basic":
                                            voEntry.proxy_authentication_setting.mode = POP3_PROXY_AUTHENTICATION_SETTING_TYPE.BASIC;
                                            break;
                                        case "OAuth2":
                                            voEntry.proxy_authentication_setting.mode = POP3_PROXY_AUTHENTICATION_SETTING_TYPE.O_AUTH2;
                                            break;
                                        default: break;

                                    }
                                }
                                // Credentials are copied even when AuthMode is null.
                                voEntry.proxy_authentication_setting.user_name = uiPop3User.AuthUsername;
                                voEntry.proxy_authentication_setting.password = uiPop3User.AuthPassword;
                            }                            
                        }

                        if(uiPop3User.CertificateVerification != null)
                        {
                            // Accepts the LEVEL_0 to LEVEL_4 names that Vo2Ui produces from the
                            // enum. Other text leaves the default value while
                            // certificate_verificationSpecified is still true.
                            switch (uiPop3User.CertificateVerification)
                            {
                                case "LEVEL_1":
                                    server.certificate_verification = SERVER_CERTIFICATION_TYPE.LEVEL_1;
                                    break;
                                case "LEVEL_2":
                                    server.certificate_verification = SERVER_CERTIFICATION_TYPE.LEVEL_2;
                                    break;
                                case "LEVEL_3":
                                    server.certificate_verification = SERVER_CERTIFICATION_TYPE.LEVEL_3;
                                    break;
                                case "LEVEL_4":
                                    server.certificate_verification = SERVER_CERTIFICATION_TYPE.LEVEL_4;
                                    break;
                                case "LEVEL_0":
                                    server.certificate_verification = SERVER_CERTIFICATION_TYPE.LEVEL_0;
                                    break;
                            }
                        }
                        if(uiPop3User.UserRevocationMode != null)
                        {
                            // Accepts the enum member names OCSP, CRL and OCSR_CRL, matching the
                            // ToString output of Vo2Ui.
                            switch (uiPop3User.UserRevocationMode)
                            {
                                case "OCSP":
                                    server.user_revocation_mode = REVOCATION_TYPE.OCSP;
                                    break;
                                case "CRL":
                                    server.user_revocation_mode = REVOCATION_TYPE.CRL;
                                    break;
                                case "OCSR_CRL":
                                    server.user_revocation_mode = REVOCATION_TYPE.OCSR_CRL;
                                    break;
                            }
                        }
                        if(uiPop3User.CertificateSigning != null)
                        {
                            // Unknown hash names are dropped, so ["SHA2", "MD5"] yields [SHA2]. An
                            // empty UI list gives an empty array, while a null list leaves
                            // certificate_signing unset.
                            var signingList = new List<CERTIFICATE_SIGNATURE_HASH_TYPE>();
                            foreach(var singingString in uiPop3User.CertificateSigning)
                            {
                                switch(singingString)
                                {
                                    case "SHA1":
                                        signingList.Add(CERTIFICATE_SIGNATURE_HASH_TYPE.SHA1);
                                        break;
                                    case "SHA2":
                                        signingList.Add(CERTIFICATE_SIGNATURE_HASH_TYPE.SHA2);
                                        break;
                                }
                            }
                            server.certificate_signing = signingList.ToArray();
                        }

                        // The certificate entry is added in step with its user, so Vo2Ui can pair
                        // the two back by position.
                        certList.Add(server);
                        ui2Vo.Add(voEntry);
                    }
                }
                // The result holds only the POP3 users and their certificate settings. A new
                // POP3_ENTRY is created, so its other fields and the rest of NETWORK_SETTING_ENTRY
                // stay at their defaults.
                Nv.pop3 = new POP3_ENTRY();
                Nv.pop3.certificate_validation_setting = certList.ToArray();
                Nv.pop3_users = ui2Vo.ToArray();
                return Nv;
            }
           catch (Exception e)
            {
                // Any failure, from a wrong element type to unparsable enum text, is logged and
                // makes the whole conversion return null; no partial result is returned.
                Logger.LogError("Ui2Vo(): Exception while converting POP3USER Filer from UI to VO:", e);
                return null;
            }
        }
    }
}
