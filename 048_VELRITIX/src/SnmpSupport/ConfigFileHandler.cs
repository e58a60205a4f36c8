/*
 * Loads an XML file located beside the entry assembly into configDocument, once per instance.
 * Subclasses set configFileName in their constructor, call InitializeConfig, and then read
 * configDocument themselves. A missing file throws instead of returning false.
 */
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Xml;

namespace SnmpSupport
{
    internal class ConfigFileHandler
    {
        #region Поля
        /// <summary>
        /// Имя конфигурационного файла
        /// </summary>
        protected String configFileName = String.Empty;

        /// <summary>
        /// Лог
        /// </summary>
        protected static readonly ILogger logger;

        /// <summary>
        /// Текущая версия распарсенного конфигурационного файла
        /// </summary>
        protected XmlDocument configDocument;
        #endregion Поля

        #region Методы
        /// <summary>
        /// Инициализация
        /// </summary>
        public bool InitializeConfig()
        {
            bool result = true;

            // если файл еще ни разу не был прочитан
            if (configDocument == null)
            {
                // The path is resolved against the entry assembly's folder, not the process
                // working directory.
                FileInfo assemblyFile = new FileInfo(System.Reflection.Assembly.GetEntryAssembly().Location);

                // With configFileName set to Conf/SnmpOid.xml, the full path becomes the
                // Conf/SnmpOid.xml file under the executable's folder.
                String sFullPathFileName = Path.Combine(assemblyFile.Directory.FullName, configFileName);

                // проверка существования конфигурационного файла
                if (!File.Exists(sFullPathFileName))
                {
                    logger?.LogError("BaseHandler.Init(): HyPAS BaseHandler config file not exist");
                    // The failure is only logged when logger has been set, and the exception
                    // carries the full path as its file name.
                    throw new FileNotFoundException("exc_user_file_not_found", sFullPathFileName);
                }

                // чтение конфигурационного файла
                FileStream fileHandler = File.OpenRead(sFullPathFileName);

                // Because configDocument is assigned only here, later calls on the same instance
                // skip the load, and a file changed on disk is not read again.
                configDocument = new XmlDocument();
                configDocument.Load(fileHandler);

                result = true;
            }
            // Every path that returns gives true; failures surface only as exceptions from the
            // existence check or from Load.
            return result;
        }

        /// <summary>
        /// The body is empty, so calling this does not load configDocument.
        /// </summary>
        protected void OnInitialize(ConfigFileHandler Handler)
        {
        }

        #endregion Методы
    }
}
