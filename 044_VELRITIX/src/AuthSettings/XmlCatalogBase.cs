namespace AuthSettings
{
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Base for catalogs read from one XML configuration file. A subclass sets ConfigFilePath in
    /// its constructor; Load reads the file once, relative to the process working directory.
    /// </summary>
    internal abstract class XmlCatalogBase
    {
        protected XmlDocument ConfigData { get; private set; }

        protected string ConfigFilePath { get; set; } = string.Empty;

        /// <summary>
        /// Loads the configuration file if it has not been loaded yet; a missing file throws
        /// FileNotFoundException.
        /// </summary>
        protected void Load()
        {
            if (this.ConfigData != null)
            {
                return;
            }

            var filePath = Path.Combine(Directory.GetCurrentDirectory(), this.ConfigFilePath);
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("Configuration file is missed by location '{0}'.", filePath);
            }

            var document = new XmlDocument();
            document.LoadXml(File.ReadAllText(filePath));
            this.ConfigData = document;
        }
    }
}
