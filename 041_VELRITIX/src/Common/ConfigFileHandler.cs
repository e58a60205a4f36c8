/*
 * Lazily loads an XML configuration file from the entry assembly's directory into configDocument.
 * Subclasses set configFileName in their constructors before calling EnsureLoaded, and they then
 * read the shared document.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using Microsoft.Extensions.Logging;

namespace Common
{
	internal class ConfigFileHandler
	{
		protected static readonly ILogger Logger = OBROVIK.Utility.Common.Log.Logger.Create<ConfigFileHandler>();

		protected XmlDocument configDocument;

		protected string configFileName = string.Empty;

		public ConfigFileHandler()
		{
		}

		public bool EnsureLoaded()
		{
			bool result = true;
			// The file is read only on the first call. Later calls return true without touching
			// the disk.
			if (configDocument == null)
			{
				FileInfo entryFileInfo = new FileInfo(Assembly.GetEntryAssembly().Location);
				string path = Path.Combine(entryFileInfo.Directory.FullName, configFileName);
				// A missing file is logged and raised as FileNotFoundException, so the method
				// either returns true or throws.
				if (!File.Exists(path))
				{
					Logger?.LogError("BaseHandler.Init(): HyPAS BaseHandler config file not exist");
					throw new FileNotFoundException("exc_user_file_not_found", path);
				}
				using (FileStream fs = File.OpenRead(path))
				{
					configDocument = new XmlDocument();
					configDocument.Load(fs);
				}
			}
			return result;
		}

		protected void InitializeFrom(ConfigFileHandler handler)
		{
		}
	}
}
