/*
 * Keeps security settings in two stores. SCEP settings and the SCEP CA chain go through the system
 * configuration data access: the SCEP password is encrypted on write and decrypted on read, and
 * the chain is kept as base64 PFX text. Directory settings live in a JSON settings file under the
 * current directory. That file is read through LoadConfiguration, deserialized, and partly
 * rewritten in place, with its passwords encrypted. A failed SCEP connection is reported as a
 * high-importance system notification.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.SystemConfiguration;
using VELRITIX.Service.SystemConfiguration.Services.Abstract;
using VELRITIX.Utility.DomainModel.License;
using VELRITIX.Utility.DomainModel.SnmpTrap;
using VELRITIX.Utility.DomainModel.SystemConfiguration;
using VELRITIX.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Main.Bootstrapper.Types;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Notifications;

namespace VELRITIX.Service.SystemConfiguration.Services
{
    public class SystemSecurityService : ISystemSecurityService
    {
        #region Init

        /// <summary>
        /// SCEP passwords go through Encryption and directory passwords go through LdapEncryption;
        /// both fields are set to the same Rijndael instance.
        /// </summary>
        static readonly IEncryption Encryption = EncryptWithRijndaelAlgorithm.Instance;
        static IEncryption LdapEncryption = EncryptWithRijndaelAlgorithm.Instance;
        private readonly ISystemConfigurationDataAccess dataAccess;
        
        /// <summary>
        /// The profile holding the directory settings (adLdap, adGroups,
        /// disableWindowsAuthentication): the program's settings file.
        /// </summary>
        private string ldapFileName = OBROVIK.Main.Bootstrapper.Configuration.GetDefaultFilePath();
        
        private ILogger<ISystemSecurityService> _Logger;
        /// <summary>
        /// Builds the service with its own SystemConfigurationDataAccess from the given database
        /// settings and connection string, for callers that do not have a data access injected.
        /// </summary>
        public static SystemSecurityService Create(DatabaseSettings dbSettings, string connectionString, ILogger<ISystemSecurityService> logger)
        {
            return new SystemSecurityService(new SystemConfigurationDataAccess(dbSettings, connectionString),logger);
        }

        public SystemSecurityService(ISystemConfigurationDataAccess dataAccess, ILogger<ISystemSecurityService> logger)
        {
            this.dataAccess = dataAccess;
            _Logger = logger;
        }

        #endregion

        #region ScepSettings

        public ScepSettings GetScepSettings()
        {
            // When nothing is stored, the defaults are returned as they are, without decryption. A
            // stored null password stays null through Decrypt.
            var scepSettings = dataAccess.GetValue<ScepSettings>("scepSettings");
            if (scepSettings == null)
            {
                return ScepSettings.GetDefaulSettings();
            }

            scepSettings.Password = Decrypt(scepSettings.Password);
            return scepSettings;
        }

        public void SetScepSettings(ScepSettings scepSettings)
        {
            if (scepSettings == null)
            {
                throw new ArgumentNullException("scepSettings");
            }

            // The password is encrypted on the caller's own object, so after the call that object
            // holds the encrypted text instead of the plain one.
            scepSettings.Password = Encrypt(scepSettings.Password);

            dataAccess.SetValue("scepSettings", scepSettings);
        }

        #endregion

        #region Ldap

        /// <summary>
        /// Returns null when the file is missing and an empty string when reading fails, with the
        /// error logged; callers treat both cases alike through IsNullOrEmpty. Path.Combine returns
        /// ldapFileName unchanged if it is already absolute.
        /// </summary>
        private string LoadConfiguration()
        {
            string path = Path.Combine(Directory.GetCurrentDirectory(), ldapFileName);
            string content = string.Empty;
            if (!File.Exists(path))
            {
                return null;
            }
            try
            {
                content = File.ReadAllText(path);
            }
            catch (Exception e)
            {
                _Logger.LogError("LoadConfiguration(): Exception occurred {0}", e);
            }
            return content;
        }

        public LdapSettings GetLdapSettings()
        {
            LdapSettings model = null;
            ProfileMain config = null;
            string fileContent = LoadConfiguration();
            if (string.IsNullOrEmpty(fileContent))
            {
                return model;
            }
            try
            {
                config = JsonConvert.DeserializeObject<ProfileMain>(fileContent);
            }
            catch (Exception e)
            {
                _Logger.LogError("GetLdapSettings(): Exception occurred {0}", e);
            }
            // Settings are returned only when the file parses and contains both adLdap and
            // adGroups. A missing file, a logged parse error or a missing section all give null.
            if (config != null && config.adLdap != null && config.adGroups != null)
            {
                foreach (var adLdap in config.adLdap)
                {
                    // Passwords are decrypted in place on the freshly deserialized objects, so the
                    // returned list holds plain passwords.
                    adLdap.Password = LdapEncryption.Decrypt(adLdap.Password);
                }
                model = new LdapSettings();
                model.adLdap = config.adLdap;
                model.adGroups = config.adGroups;
                model.disableWindowsAuthentication = config.disableWindowsAuthentication;
            }
            return model;
        }

        /// <summary>
        /// Returns null on success and an error text otherwise. Only adLdap, adGroups and
        /// disableWindowsAuthentication are replaced; every other property of the parsed file is
        /// written back as it was read. ldapSettings.adLdap and adGroups must not be null, since
        /// both are read without a check.
        /// </summary>
        public string SetLdapSettings(LdapSettings ldapSettings)
        {
            if (ldapSettings == null)
            {
                return "ldapSettings is null";
            }
            string fileContent = LoadConfiguration();
            if (string.IsNullOrEmpty(fileContent))
            {
                return "File does not exist";
            }
            string error = null;
            JObject jsonObject = null;
            JArray adldapList = new JArray();
            try
            {
                jsonObject = JObject.Parse(fileContent);
            }
            catch (Exception ex)
            {
                error = ex.ToString();
            }
            // A parse failure leaves jsonObject null, so either check alone ends the method here
            // with nothing written.
            if (jsonObject == null || !string.IsNullOrEmpty(error))
            {
                return "Unable to parse fileContents";
            }
            // The whole adLdap array is rebuilt from the input, so servers missing from
            // ldapSettings are dropped from the file. Each password is encrypted before it is
            // written.
            foreach (var adLdap in ldapSettings.adLdap)
            {
                var adldapItem = new JObject()
                {
                    ["server"] = adLdap.Server,
                    ["userName"] = adLdap.UserName,
                    ["password"] = LdapEncryption.Encrypt(adLdap.Password)
                };
                adldapList.Add(adldapItem);
            }
            //update json object with modified properties
            jsonObject["adLdap"] = adldapList;
            // AdminGroup is written as adminRole, UserGroup as userRole and ReadonlyGroup as
            // readOnlyRole.
            jsonObject["adGroups"] = new JObject()
            {
                ["adminRole"] = ldapSettings.adGroups.AdminGroup,
                ["userRole"] = ldapSettings.adGroups.UserGroup,
                ["readOnlyRole"] = ldapSettings.adGroups.ReadonlyGroup
            };
            // The flag is written as the string "true" or "false", not as a JSON
            // boolean.
            jsonObject["disableWindowsAuthentication"] = ldapSettings.disableWindowsAuthentication.ToString().ToLower();
            //write back to the file
            var path = Path.Combine(Directory.GetCurrentDirectory(), ldapFileName);
            try
            {
                // JObject.ToString produces indented JSON, and the whole file is replaced. A write
                // failure is returned as the exception text rather than thrown.
                File.WriteAllText(path, jsonObject.ToString());
            }
            catch (Exception ex)
            {
                error = ex.ToString();
            }

            return error;
        }
        #endregion

        #region ScepCaChain

        public void SaveScepCaChain(X509Certificate2Collection chain)
        {
            if (chain == null)
            {
                throw new ArgumentNullException("chain");
            }

            // The whole chain is exported as one PFX blob without a password and stored as base64
            // text under "scepCaChain", which GetScepCaChain reads back.
            byte[] exported = chain.Export(X509ContentType.Pfx);
            dataAccess.SetValue("scepCaChain", ToBase64(exported));
        }

        public X509Certificate2Collection GetScepCaChain()
        {
            // If no value is stored, the method returns null. Stored text that is not valid base64
            // makes Convert.FromBase64String throw a FormatException.
            byte[] exported = FromBase64(dataAccess.GetValue("scepCaChain"));
            if (exported == null)
            {
                return null;
            }

            var certCollection = new X509Certificate2Collection();
            // Import adds every certificate from the PFX blob to the new, empty collection.
            certCollection.Import(exported);
            return certCollection;
        }

        #endregion
        #region ScepConectionFailedNotification
        public void CreateScepConectionFailedNotification(ScepSettings scepsettings)
        {
            // The notification data access is resolved from the IoC container on each call rather
            // than injected through the constructor.
            OBROVIK.DataAccess.Data.Abstract.INotificationDataAccess notificationDataAccess = IoC.Instance().Get<VELRITIX.DataAccess.Data.Abstract.INotificationDataAccess>();

            MessageArg serverType = null;
            //predefined value - resourceKey
            if (scepsettings.ServerType == VELRITIX.Utility.DomainModel.SystemConfiguration.Enums.ScepServerType.MicrosoftNDES)
            {
                serverType = new MessageArg() { Value = "LBL_SCEP-CONFIGURATION_MICROSOFTNDES_CA-SERVER-TYPE", IsResourceKey = true };
            }
            else //user defined value
            {
                serverType = new MessageArg() { Value = scepsettings.ServerType.ToString(), IsResourceKey = false };
            }

            // The placeholders are filled from MessageArgs by position: {0} is the address label,
            // {1} the type label, {2} the server type and {3} the timeout label. With address
            // "host1" and timeout 30, the three lines read "{0} host1", "{1} {2}" and "{3} 30"
            // before filling.
            var ntf = new SystemNotification()
            {
                EventType = OBROVIK.Utility.DomainModel.Notifications.NotificationSystemType.NotifyScepValidationFailed,
                Importance = OBROVIK.Utility.DomainModel.Notifications.NotificationImportance.High,
                Title = "str_lbl_scep-validation-failed",
                Message = "{0} " + scepsettings.ServerAddress + "\r\n" +
                    "{1} {2}" + "\r\n" + "{3} " + scepsettings.Timeout,
                MessageArgs = new MessageArg[] {new MessageArg(){ Value="str_lbl_scep-server-address", IsResourceKey = true},
                    new MessageArg(){ Value="str_lbl_scep-server-type", IsResourceKey = true}, serverType,
                    new MessageArg(){ Value="str_lbl_scep-server-timeout", IsResourceKey = true} },
            };
            notificationDataAccess.AddNotification(ntf);
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Null passes through both Encrypt and Decrypt, so an unset password stays unset and never
        /// reaches the encryption.
        /// </summary>
        private string Encrypt(string data)
        {
            if (data == null)
            {
                return null;
            }

            return Encryption.Encrypt(data);
        }

        private string Decrypt(string data)
        {
            if (data == null)
            {
                return null;
            }

            return Encryption.Decrypt(data);
        }

        /// <summary>
        /// Null passes through both base64 helpers, which lets GetScepCaChain treat a missing
        /// stored value as no chain.
        /// </summary>
        private static string ToBase64(byte[] data)
        {
            if (data == null)
            {
                return null;
            }

            return Convert.ToBase64String(data);
        }

        private static byte[] FromBase64(string data)
        {
            if (data == null)
            {
                return null;
            }

            return Convert.FromBase64String(data);
        }
        #endregion
    }
}
