/*
 * Reads an embedded XML resource node by node and passes each element start, text node and element
 * end to a DefaultHandler subclass, which fills a Hashtable that Parse then returns. GetResult
 * hands back the same table each time, and Parse never clears it. Incoming paths are mapped to
 * resource names first.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Common.XMLParser
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Xml;
    using System.Xml.Schema;

    using VELRITIX.AccessDevice.DeviceController.Core.Common.Model;

    using OBROVIK.Utility.Resources;

    public class DefaultHandler
    {
		/// <summary>
		/// Subclasses fill this table in their callbacks; it lives as long as the handler.
		/// </summary>
		protected Hashtable parsedTableFromXML = new Hashtable();
        public virtual void StartElement(XmlReader reader) {}
        public virtual void EndElement(XmlReader reader) {}
        public virtual void Characters(string s) {}

        public Hashtable GetResult()
        {
            return parsedTableFromXML;
        }
    }


    public class CreateParser 
	{
		private DefaultHandler inf;

		private static readonly EmbeddedResourceManager manager = new EmbeddedResourceManager(typeof(CreateParser).Assembly);
        public CreateParser(DefaultHandler parser)
		{
            inf = parser;
		}

        public Hashtable Parse(string url)
		{
            string str = FormatPath(url);
            using (Stream xmlStream = manager.GetStream(str))
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // With Ignore, a DTD in the resource is skipped instead of making XmlReader.Create
                // throw.
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                using (var reader = XmlReader.Create(xmlStream, readerSettings))
                {
                    while (reader.Read())
                    {
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                inf.StartElement(reader);
                                break;
                            // Only Text nodes reach Characters; CDATA and whitespace nodes are
                            // dropped.
                            case XmlNodeType.Text:
                                inf.Characters(reader.Value);
                                break;
                            case XmlNodeType.EndElement:
                                inf.EndElement(reader);
                                break;
                        }
                    }
                }
            }

            return inf.GetResult();

        }

		private string FormatPath(string path)
        {
            // For example, if root were "C:\data", the path "C:\data\x.xml" becomes "\x.xml" and
            // then "x.xml"; an empty result makes the next index throw.
            var localPath = path.StartsWith(ModelHandler.root) ? path.Remove(0, ModelHandler.root.Length) : path;
            if (localPath[0] is '\\' or '/')
            {
                localPath = localPath.Remove(0, 1);
            }
            return manager.FormatResourceName(localPath);
        }

	}
}
