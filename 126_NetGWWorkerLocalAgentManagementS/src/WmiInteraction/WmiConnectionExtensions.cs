using System.Linq;
using System.Management;

namespace NetGW.Worker.LocalAgentManagement.Service.WmiInteraction
{
    /// <summary>
    /// The local agent operations run over a <see cref="WmiConnection"/>: the installed agent is
    /// the Windows Installer product whose name starts with <see cref="AgentProductNamePattern"/>
    /// (the product of JalrovikAgent.msi).
    /// </summary>
    internal static class WmiConnectionExtensions
    {
        /// <summary>WQL LIKE pattern of the agent's product name.</summary>
        private const string AgentProductNamePattern = "Jalrovik%Agent%";

        /// <summary>
        /// The version of the installed agent, or null when no agent is installed.
        /// </summary>
        public static string GetAgentVersion(this WmiConnection connection)
        {
            return FindAgentProduct(connection)?["Version"]?.ToString();
        }

        /// <summary>The computer name of the connected host.</summary>
        public static string GetComputerName(this WmiConnection connection)
        {
            return connection.Select("Win32_ComputerSystem", properties: new[] { "Name" })
                .Select(o => o["Name"]?.ToString())
                .FirstOrDefault();
        }

        /// <summary>The Windows directory of the connected host, as seen on that host.</summary>
        public static string GetWindowsDirPath(this WmiConnection connection)
        {
            return connection.Select("Win32_OperatingSystem", properties: new[] { "WindowsDirectory" })
                .Select(o => o["WindowsDirectory"]?.ToString())
                .FirstOrDefault();
        }

        /// <summary>
        /// Installs the package at <paramref name="packagePath"/> (a path on the host) for all
        /// users; returns the Windows Installer result code (0 on success).
        /// </summary>
        public static int InstallForAllUsers(this WmiConnection connection, string packagePath)
        {
            using (var product = connection.GetClass("Win32_Product"))
            {
                var result = product.InvokeMethod("Install", new object[] { packagePath, string.Empty, true });
                return System.Convert.ToInt32(result);
            }
        }

        /// <summary>
        /// Uninstalls the agent; returns the Windows Installer result code (0 on success), null
        /// when no agent was installed, and the agent version found afterwards (null when gone).
        /// </summary>
        public static int? UninstallLocalAgent(this WmiConnection connection, out string agentVersion)
        {
            int? result = null;
            var product = FindAgentProduct(connection) as ManagementObject;
            if (product != null)
            {
                result = System.Convert.ToInt32(product.InvokeMethod("Uninstall", null));
            }

            agentVersion = connection.GetAgentVersion();
            return result;
        }

        private static ManagementBaseObject FindAgentProduct(WmiConnection connection)
        {
            return connection.Select("Win32_Product", filter: $"Name LIKE '{AgentProductNamePattern}'").FirstOrDefault();
        }
    }
}
