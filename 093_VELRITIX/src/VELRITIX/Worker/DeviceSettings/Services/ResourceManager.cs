/*
 * Finds configuration files in folders beside the assembly that holds ResourceManager and returns
 * them parsed or wrapped for later loading. Each method builds its path the same way and checks
 * that the file exists. On a missing file or a caught exception it logs an error and returns null
 * rather than throwing. The two group methods parse at once, while the constraints and
 * property-map methods return a thread-safe Lazy that reads the file when Value is first read.
 */
using DeviceAdapters;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services
{
    public class ResourceManager : IResourceSource
    {
        private static readonly Lazy<ILogger<ResourceManager>> _logger   // for Logging
                                = IoC.Instance().GetLazy<ILogger<ResourceManager>>();

        #region Others
        public static XDocument GetModelGroupsXml()
        {
            try
            {
                // The base folder is the one holding this type's assembly file, not the working
                // directory, so the files must be deployed next to it.
                var fileinfo = new FileInfo(typeof(ResourceManager).GetTypeInfo().Assembly.Location);

                var path = Path.Combine(fileinfo.Directory.FullName, "Conf", "model-groups.xml");
                // A missing file gives a logged error and a null result, so callers must check for
                // null.
                if(!File.Exists(path))
                {
                    _logger.Value.LogError("GetModelGroupsXml(): Can't load model-groups.xml from {0}", path);
                    return null;
                }
                return XDocument.Load(path);
            }
            catch (Exception e)
            {
                _logger.Value.LogError(e, "GetModelGroupsXml(): Exception caught: ");
            }

            // Reached after an exception, such as malformed XML in XDocument.Load.
            return null;
        }

        public static XDocument GetModelGroup()
        {
            try
            {
                FileInfo fileinfo = new FileInfo(typeof(ResourceManager).GetTypeInfo().Assembly.Location);
                // This file comes from def/common rather than from Conf.
                string path = Path.Combine(fileinfo.Directory.FullName, "def", "common", "ModelGroup.xml");
                if (!File.Exists(path)) { _logger.Value.LogError("GetModelGroup(): Can't load {0}", path); return null; }
                return XDocument.Load(path);
            }
            catch (Exception ex)
            {
                _logger.Value.LogError(ex, "GetModelGroup(): Exception caught: ");
            }
            return null;
        }

        public static Lazy<string> GetConstrains()
        {
            try
            {
                var fileinfo = new FileInfo(typeof(ResourceManager).GetTypeInfo().Assembly.Location);

                string fileToLoad = Path.Combine(fileinfo.Directory.FullName, "Conf", "Constraints.json");
                if (!File.Exists(fileToLoad))
                {
                    _logger.Value.LogError("GetConstrains(): Can't load {0}", fileToLoad);
                    return null;
                }

                // Only the existence check runs now; if the read fails later, the exception comes
                // from Value, not from this catch block.
                return new Lazy<string>(() => { return File.ReadAllText(fileToLoad); }, true);
            }
            catch (Exception e)
            {
                _logger.Value.LogError(e, "GetConstrains(): Exception caught: ");
            }

            return null;
        }

        /// <summary>
        /// Retrieve the Map XML Lazy Object.
        /// </summary>
        public static Lazy<XDocument> GetPropertyMapXml()
        {
            try
            {
                var fileinfo = new FileInfo(typeof(ResourceManager).GetTypeInfo().Assembly.Location);

                string fileToLoad = Path.Combine(fileinfo.Directory.FullName, "Conf", "device-settings-property-map.xml");
                if (!File.Exists(fileToLoad))
                {
                    _logger.Value.LogError("GetPropertyMapXml(): Can't load {0}", fileToLoad);
                    return null;
                }

                // As with the constraints file, XML parse errors surface when Value is first read.
                return new Lazy<XDocument>(() => { return XDocument.Load(fileToLoad); }, true);
            }
            catch (Exception e)
            {
                _logger.Value.LogError(e, "GetPropertyMapXml(): Exception caught: ");
            }

            return null;
        }
        #endregion Others
    }
}
