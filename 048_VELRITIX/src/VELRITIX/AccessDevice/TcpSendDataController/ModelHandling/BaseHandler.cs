/*
 * Loads an XML configuration file into document. A subclass names the file through
 * HANDLER_FILENAME, and the name is resolved against the entry assembly's directory. Subclasses
 * set that name in their constructor, and callers run Init before reading document.
 */
using Microsoft.Extensions.Logging;
using System.Reflection;
using System.Xml;

namespace VELRITIX.AccessDevice.TcpSendDataController.ModelHandling
{
    internal class BaseHandler
    {
        #region Constants & Statics
        protected static readonly ILogger _logger = OBROVIK.Utility.Common.Log.Logger.Create<BaseHandler>();
        #endregion

        #region Member variables
        protected string HANDLER_FILENAME = string.Empty;
        protected XmlDocument document;
        #endregion

        #region Methods

        public bool Init()
        {
            bool success = true;
            // Loading happens once; later calls return at once while document is already set.
            if (document == null)
            {
                FileInfo fi = new(Assembly.GetEntryAssembly().Location);
                string filepath = Path.Combine(fi.Directory.FullName, HANDLER_FILENAME);

                // A missing file is logged, then raised as FileNotFoundException carrying the
                // resolved path.
                if (!File.Exists(filepath))
                {
                    _logger.LogError($"BaseHandler.Init(): HyPAS BaseHandler config file not exist");
                    throw new FileNotFoundException("exc_user_file_not_found", filepath);
                }
                using FileStream fs = File.OpenRead(filepath);
                document = new XmlDocument();
                document.Load(fs);
                success = true;
            }

            return success;
        }
    
        protected void ThrowNotInitedException(BaseHandler handler)
        {
        }

        #endregion
    }
}
