/*
 * Static helpers that read media group and size profile lists from XML files and write them back,
 * reporting failure by returning false instead of throwing. Reading turns each child element of
 * the root into a new object through its Deserialize method; writing builds a DeviceMediaCatalog
 * document with one MediaGroup or SizeProfile element per object, filled by Serialize, and only
 * then opens the target file. A private helper checks a file against
 * Conf/MediaCatalogXMLSchema.xsd beside the assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Reflection;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;
namespace VELRITIX.AccessDevice.MediaCatalog
{
    public class XmlReaderWriter
    {
        /// <summary>
        /// Resolved from the IoC container the first time a message is logged, not when the class
        /// loads.
        /// </summary>
        private static readonly Lazy<ILogger<XmlReaderWriter>> lazyLogger = IoC.Instance().GetLazy<ILogger<XmlReaderWriter>>();
        private static ILogger<XmlReaderWriter> logger => lazyLogger.Value;
        #region static methods

        /// <summary>
        /// Returns true for any path without opening the file.
        /// </summary>
        public static bool IsValidFile(string path)
        {
            return true;
        }

        /// <summary>
        /// Loads the file and validates it against the schema and each schema it includes; any
        /// validation event or any exception makes it return false. The out list is created empty
        /// and is not filled here.
        /// </summary>
        private static bool IsValidFileBase(string path, out List<MediaGroupObj> _deserializedMediaProfileListObj)
        {
            bool isValid = true;

            _deserializedMediaProfileListObj = new List<MediaGroupObj>();
            // Warnings count too: isValid is cleared after the severity branches for every event,
            // including events raised while the schemas themselves are read; only errors are
            // logged.
            ValidationEventHandler veh = delegate(object sender, ValidationEventArgs e)
            {
                if (e.Severity == XmlSeverityType.Warning)
                {
                    // no action
                }
                else if (e.Severity == XmlSeverityType.Error)
                {
                    logger.LogDebug("DocumentController->IsValidFile() validatios schema error ",e.Exception);
                }
                isValid = false;
            };

            FileInfo assemblyFileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
            // Built with backslashes, so the path assumes Windows separators.
            string xsdPath = assemblyFileInfo.Directory.FullName + "\\Conf\\MediaCatalogXMLSchema.xsd";
            XmlDocument xmlDoc = new XmlDocument();
            XmlSchema schema = new XmlSchema();
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    xmlDoc.Load(fs);
                }
                using (FileStream fs = new FileStream(xsdPath, FileMode.Open, FileAccess.Read))
                {
                    schema = XmlSchema.Read(fs, veh);
                }
                xmlDoc.Schemas.Add(schema);
                // Each include location is resolved relative to the Conf folder and added as its
                // own schema, so validation also sees the included definitions.
                foreach (XmlSchemaObject o in schema.Includes)
                {
                    XmlSchemaInclude i = (XmlSchemaInclude)o;
                    schema = new XmlSchema();
                    using (FileStream fs = new FileStream(Path.GetDirectoryName(xsdPath) + "\\" + i.SchemaLocation, FileMode.Open, FileAccess.Read))
                    {
                        schema = XmlSchema.Read(fs, veh);
                    }
                    xmlDoc.Schemas.Add(schema);
                }
                xmlDoc.Validate(veh);
            }
            catch (System.Exception)
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Returns true only when at least one size profile was read. An empty root gives false
        /// with an empty list, while a load or parse failure gives false with a null list, so
        /// callers can tell the two cases apart.
        /// </summary>
        public static bool DeserializeSizeProfileFile(string path, out List<SizeProfileObj> _deserializedSizeProfileListObj)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                _deserializedSizeProfileListObj = new List<SizeProfileObj>();

                xmlDoc.Load(path);

                // The foreach casts every child node to XmlElement; a comment or text node under
                // the root throws InvalidCastException, which the catch turns into false.
                foreach (System.Xml.XmlElement elem in xmlDoc.DocumentElement.ChildNodes )
                {
                    SizeProfileObj tmpSizeProfileObj = new SizeProfileObj();
                    tmpSizeProfileObj.Deserialize(elem);
                    _deserializedSizeProfileListObj.Add(tmpSizeProfileObj);
                }

                if (_deserializedSizeProfileListObj.Count == 0)
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                _deserializedSizeProfileListObj = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike the size profile reader, an empty root still returns true with an empty list;
        /// only an exception gives false, with the list set to null.
        /// </summary>
        public static bool DeserializeMediaGroupFile(string path, out List<MediaGroupObj> _deserializedMediaProfileListObj)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                _deserializedMediaProfileListObj = new List<MediaGroupObj>();
                xmlDoc.Load(path);

                bool isValid = true; //does not validate
                if (isValid)
                {
                    // As above, a non-element child of the root throws during the cast and ends in
                    // the catch.
                    foreach (System.Xml.XmlElement elem in xmlDoc.DocumentElement.ChildNodes)
                    {
                        MediaGroupObj tmpMediaGroupObj = new MediaGroupObj();
                        tmpMediaGroupObj.Deserialize(elem);
                        _deserializedMediaProfileListObj.Add(tmpMediaGroupObj);
                    }
                }

                if (!isValid)
                {
                    _deserializedMediaProfileListObj = null;
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                _deserializedMediaProfileListObj = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the whole document in memory first, so a Serialize failure returns false before
        /// the target file is opened. A null list also ends in the catch; an empty list writes a
        /// root with no children and returns true.
        /// </summary>
        public static bool SizeProfileStoreToFile(string filename, List<SizeProfileObj> sizeProfileList)
        {
            bool result = true;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                xmlDoc.AppendChild(xmldecl);
                XmlElement root = xmlDoc.CreateElement("DeviceMediaCatalog");
                xmlDoc.AppendChild(root);

                foreach (SizeProfileObj sizeprofile in sizeProfileList)
                {
                    XmlElement elem = (XmlElement)xmlDoc.CreateElement("SizeProfile");
                    sizeprofile.Serialize(elem);
                    root.AppendChild(elem);
                }

                try
                {
                    // FileMode.Create truncates an existing file or creates a new one; a failure
                    // to open or save sets the result to false.
                    using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
                    {
                        xmlDoc.Save(fs);
                    }
                }
                catch (System.Exception ex)
                {
                    result = false;
                }
            }
            catch (System.Exception ex)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Same steps as SizeProfileStoreToFile, with one MediaGroup element per entry.
        /// </summary>
        public static bool MediaProfileStoreToFile(string filename, List<MediaGroupObj> mediaProfileList)
        {
            bool result = true;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                xmlDoc.AppendChild(xmldecl);
                XmlElement root = xmlDoc.CreateElement("DeviceMediaCatalog");
                xmlDoc.AppendChild(root);

                foreach (MediaGroupObj media in mediaProfileList)
                {
                    XmlElement elem = (XmlElement)xmlDoc.CreateElement("MediaGroup");
                    media.Serialize(elem);
                    root.AppendChild(elem);
                }

                try
                {
                    using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
                    {
                        xmlDoc.Save(fs);
                    }
                }
                catch (System.Exception ex)
                {
                    result = false;
                }
            }
            catch (System.Exception ex)
            {
                result = false;
            }

            return result;
        }
        #endregion
    }
}
