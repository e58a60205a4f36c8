using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace OBROVIK.Utility.Resources
{
    /// <summary>
    /// Reads the files embedded in one assembly. A path is given with '/' or '\' between folders
    /// (or with '.', as in "Scripts.Firebird.Schema") and is matched against the end of the
    /// manifest resource names, ignoring case, so the caller need not know the root namespace.
    /// </summary>
    public class EmbeddedResourceManager
    {
        private readonly Assembly _assembly;

        public EmbeddedResourceManager(Assembly assembly)
        {
            _assembly = assembly ?? throw new ArgumentNullException(nameof(assembly));
        }

        /// <summary>
        /// The manifest resource name of the file at path: the embedded name that ends with it, or,
        /// when none does, the assembly name followed by the dotted path.
        /// </summary>
        public string FormatResourceName(string path)
        {
            string dotted = ToDotted(path);
            string match = _assembly.GetManifestResourceNames()
                .FirstOrDefault(n => n.Equals(dotted, StringComparison.OrdinalIgnoreCase)
                    || n.EndsWith("." + dotted, StringComparison.OrdinalIgnoreCase));

            return match ?? _assembly.GetName().Name + "." + dotted;
        }

        /// <summary>
        /// The stream of the named resource, or null when the assembly has no such resource.
        /// </summary>
        public Stream GetStream(string resourceName)
        {
            return _assembly.GetManifestResourceStream(resourceName);
        }

        /// <summary>
        /// The names (without the folder part) of the files embedded directly in the folder.
        /// </summary>
        public IEnumerable<string> GetFileNames(string path)
        {
            string prefix = ToDotted(path) + ".";
            var names = new List<string>();

            foreach (string resourceName in _assembly.GetManifestResourceNames())
            {
                int index = FindFolder(resourceName, prefix);

                if (index < 0)
                {
                    continue;
                }

                string fileName = resourceName.Substring(index + prefix.Length);

                // A file name keeps one dot before its extension; more dots mean a sub-folder.
                if (fileName.Length > 0 && fileName.IndexOf('.') == fileName.LastIndexOf('.'))
                {
                    names.Add(fileName);
                }
            }

            return names;
        }

        public bool IsFileExists(string fileName, string path)
        {
            return FindResourceName(fileName, path) != null;
        }

        /// <summary>
        /// The whole text of the file; throws FileNotFoundException when it is not embedded.
        /// </summary>
        public string ReadAllText(string fileName, string path)
        {
            string resourceName = FindResourceName(fileName, path)
                ?? throw new FileNotFoundException($"Embedded resource '{fileName}' not found in '{path}'.", fileName);

            using (Stream stream = GetStream(resourceName))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        private string FindResourceName(string fileName, string path)
        {
            string dotted = string.IsNullOrEmpty(path) ? ToDotted(fileName) : ToDotted(path) + "." + fileName;

            return _assembly.GetManifestResourceNames()
                .FirstOrDefault(n => n.Equals(dotted, StringComparison.OrdinalIgnoreCase)
                    || n.EndsWith("." + dotted, StringComparison.OrdinalIgnoreCase));
        }

        private static int FindFolder(string resourceName, string prefix)
        {
            if (resourceName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                return 0;
            }

            int index = resourceName.IndexOf("." + prefix, StringComparison.OrdinalIgnoreCase);

            return index < 0 ? -1 : index + 1;
        }

        private static string ToDotted(string path)
        {
            return (path ?? string.Empty).Trim('/', '\\', '.').Replace('/', '.').Replace('\\', '.');
        }
    }
}
