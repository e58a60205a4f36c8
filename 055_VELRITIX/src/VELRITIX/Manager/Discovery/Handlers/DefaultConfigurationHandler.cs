using VELRITIX.Utility.DomainModel.Discovery;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace VELRITIX.Manager.Discovery.Handlers
{
    /// <summary>
    /// Handle default configuration.
    /// This default configuration is configuration is used based on user's need. 
    /// </summary>
    /// <remarks>File format : Json file on <c>\conf\DiscoveryDefaultConfiguration.json</c></remarks>
    public sealed class DefaultConfigurationHandler
    {
        /// <summary>
        /// Relative path, resolved against the process's current working directory, else beside the
        /// program (where the build copies it).
        /// </summary>
        private static string DefaultConfigurationFilePath = File.Exists("conf/DiscoveryDefaultConfiguration.json")
            ? "conf/DiscoveryDefaultConfiguration.json"
            : Path.Combine(AppContext.BaseDirectory, "conf", "DiscoveryDefaultConfiguration.json");

        /// <summary>
        /// Lock object
        /// </summary>
        private static readonly object syncObject = new object();
        private static IEncryption encryptionMethod = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultConfigurationHandler"/> class.
        /// </summary>
        private DefaultConfigurationHandler()
        {
        }

        /// <summary>
        /// Get The Default Discovery Setting Data
        /// </summary>
        public static DiscoveryDetails GetDefaultDiscoverySettings(bool isPasswordsRequired = false)
        {
            // The lock serialises callers, so concurrent calls read the file one at a time.
            lock (syncObject)
            {
                // A missing file throws FileNotFoundException, which is outside the try below, so
                // it reaches the caller as is rather than as FileLoadException.
                if (File.Exists(DefaultConfigurationFilePath) == false)
                {
                    throw new FileNotFoundException("Default discovery configuration is not found.");
                }

                // The true argument lets the reader detect the encoding from a byte-order mark.
                // The text is then re-encoded as UTF-8 for the serializer.
                using (var reader = new StreamReader(
                    new FileStream(DefaultConfigurationFilePath, FileMode.Open, FileAccess.Read),
                    true))
                {
                    var result = reader.ReadToEnd();
                    try
                    {
                        var discoveryConfiguration = Load<DiscoveryDetails>(result, Encoding.UTF8);

                        // By default the four stored passwords are blanked, so callers get them
                        // only by asking with isPasswordsRequired.
                        if (!isPasswordsRequired)
                        {
                            discoveryConfiguration.DeviceConnectionParams.CommandCenterPassword = string.Empty;
                            discoveryConfiguration.DeviceConnectionParams.SnmpV3Password = string.Empty;
                            discoveryConfiguration.DeviceConnectionParams.SnmpV3PrivacyPassword = string.Empty;
                            discoveryConfiguration.DeviceConnectionParams.LoginPassword = string.Empty;
                        }

                        return discoveryConfiguration;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Configuration.LoadConfiguration(): Exception occurred {0}", ex);
                        throw new FileLoadException("Can't obtain Default discovery configuration.");
                    }
                }
            }
        }

        /// <summary>
        /// Loads Config from DataContract
        /// </summary>
        /// <param name="configContract"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        private static T Load<T>(string configContract, System.Text.Encoding encoding)
            where T : class
        {
            using (var objMemoryStream = new MemoryStream(encoding.GetBytes(configContract)))
            {
                var serializer = new DataContractJsonSerializer(typeof(T));
                return (T)serializer.ReadObject(objMemoryStream);
            }
        }
    }
}
