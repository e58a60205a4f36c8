/*
 * Collects model names from the name attribute of the model elements in
 * Conf/HyPAS_KM-WSDL_ReadyModels.xml. The constructor loads them once through the base handler.
 * EnsureLoaded and GetSoapSupportedModels both return that same live list.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Common
{
	internal sealed class SupportedModelRegistry : ConfigFileHandler
	{
		public const string ModelXPath = "model-list//model";

		public const string NameAttribute = "name";

		private readonly List<string> models = new List<string>();

		public new IList<string> EnsureLoaded()
		{
			return models;
		}

		/// <summary>
		/// The models whose HyPAS applications are managed through the device's SOAP service.
		/// </summary>
		public IList<string> GetSoapSupportedModels()
		{
			return models;
		}

		public SupportedModelRegistry()
		{
			configFileName = Path.Combine("Conf", "HyPAS_KM-WSDL_ReadyModels.xml");
			// base.EnsureLoaded throws when the file is missing, so construction fails rather than
			// leaving an empty list.
			if (base.EnsureLoaded())
			{
				LoadModelsFromDocument(configDocument);
			}
		}

		public bool LoadConfiguredModels()
		{
			// File.OpenRead resolves this relative path against the current directory, not the
			// entry assembly directory. The names are appended, so loading again adds duplicates.
			return LoadModelsFromFile(configFileName);
		}

		public bool LoadModelsFromFile(string path)
		{
			XmlDocument doc = new XmlDocument();
			using (FileStream fs = File.OpenRead(path))
			{
				doc.Load(fs);
			}
			return LoadModelsFromDocument(doc);
		}

		public bool LoadModelsFromDocument(XmlDocument doc)
		{
			bool result = false;
			// GetElementsByTagName finds model elements at any depth in the document.
			XmlNodeList nodeList = doc.GetElementsByTagName("model");
			if (nodeList != null && nodeList.Count > 0)
			{
				foreach (XmlElement node in nodeList)
				{
					XmlAttribute attribName = node.Attributes["name"];
					// Elements with a missing or empty name are skipped. The result is true only
					// if at least one name was added.
					if (attribName != null && !string.IsNullOrEmpty(attribName.Value))
					{
						models.Add(attribName.Value);
						result = true;
					}
				}
			}
			return result;
		}
	}
}
