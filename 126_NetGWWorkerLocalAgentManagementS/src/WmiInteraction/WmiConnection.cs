using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace NetGW.Worker.LocalAgentManagement.Service.WmiInteraction
{
    /// <summary>
    /// Wmi connection dependent methods
    /// </summary>
    internal class WmiConnection
    {

        private readonly ManagementScope defaultScope;
        private readonly ManagementPath defaultPath;

        /// <summary>
        /// Local machine wmi connection
        /// </summary>
        public WmiConnection()
        {
            // The default path is cloned so that later edits to this instance never change the
            // process-wide default path.
            defaultPath = ManagementPath.DefaultPath.Clone();
            defaultScope = new ManagementScope(defaultPath);
        }

        /// <summary>
        /// Remote wmi connection 
        /// </summary>
        /// <param name="hostName">host name</param>
        /// <param name="username">must include domain name, if present</param>
        /// <param name="password">the password</param>
        public WmiConnection(string hostName, string username, string password)
        {
            defaultPath = ManagementPath.DefaultPath.Clone();
            // Only the server part changes, so the namespace stays the default one.
            defaultPath.Server = hostName;
            defaultScope = new ManagementScope(defaultPath)
            {
                Options = new ConnectionOptions
                {
                    Username = username,
                    Password = password
                }
            };
        }

        /// <summary>
        /// Connects to the host configured on object creation
        /// </summary>
        /// <exception cref="System.Runtime.InteropServices.COMException">If host is unreachable</exception>
        /// <exception cref="UnauthorizedAccessException">If current user does not have permissions to perform this operation through WMI</exception>
        public void Connect()
        {
            // Connect is idempotent, which lets callers invoke it before each operation without
            // reconnecting.
            if (defaultScope.IsConnected)
                return;

            defaultScope.Connect();
        }

        /// <summary>
        /// Gets the specified wmi class
        /// </summary>
        /// <param name="name">The class name</param>
        /// <param name="namespacePath">If not null specifies different namespace (otherwise, default one is taken)</param>
        /// <returns>Class with specified name</returns>
        public ManagementClass GetClass(string name, string namespacePath = null)
        {
            // Cloned per call so that setting the class or namespace does not change the path
            // shared by the other methods.
            var path = defaultPath.Clone();
            if (namespacePath != null)
                path.NamespacePath = namespacePath;
            path.ClassName = name;
            var result = new ManagementClass(defaultScope, path, new ObjectGetOptions());
            // Get binds the class right away, so a missing class or an access error is thrown here
            // rather than on first use.
            result.Get();

            return result;
        }

        /// <summary>
        /// Simple select statement
        /// </summary>
        /// <param name="className">Class name</param>
        /// <param name="namespacePath">Optional namespace path for non-standard namespaces</param>
        /// <param name="properties">A list of properties, * is applied if properties == null</param>
        /// <param name="filter">Select condition, after where keyword</param>
        /// <returns>An iterator for the selected fields</returns>
        public IEnumerable<ManagementBaseObject> Select(string className, string namespacePath = null, string[] properties = null, string filter = null)
        {
            // Property names and the filter are inserted as raw text into the WQL query, so
            // callers must pass valid WQL fragments.
            var propertiesString = properties == null ? "*" : string.Join(", ", properties);

            var queryString = $"SELECT " + propertiesString + $" FROM {className}";
            if (filter != null)
                queryString += $" WHERE {filter}";

            ObjectQuery query = new ObjectQuery(queryString);
            ManagementScope scope;
            if (namespacePath == null)
            {
                scope = defaultScope;
            }
            else
            {
                // The scope is cloned so that a different namespace applies to this query only,
                // leaving defaultScope untouched.
                scope = defaultScope.Clone();
                scope.Path.NamespacePath = namespacePath;
            }
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

            // Results are cast lazily, so the query runs when the sequence is first enumerated,
            // and any error surfaces there.
            return searcher.Get().Cast<ManagementBaseObject>();
        }
    }
}
