/*
 * Loads a subclass-named XML configuration file from the folder of the executing assembly into a
 * document that subclasses query. Init loads it only while document is still null, returning true
 * for that first load and false afterwards; subclasses test document and call
 * ThrowNotInitedException before reading it.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using VELRITIX.AccessDevice.MediaCatalog.Exceptions;

namespace VELRITIX.AccessDevice.MediaCatalog.ModelHandling
{
    public class BaseHandler
    {
        /// <summary>
        /// Relative path under the assembly folder; a subclass must set it before Init is called.
        /// </summary>
        protected string HANDLER_FILENAME = string.Empty;
        protected XmlDocument document = null;

        #region public methods

        public bool Init()
        {
            bool ret;
            if (document == null)
            {
                FileInfo assemblyFileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
                FileInfo configFileInfo = new FileInfo(Path.Combine(assemblyFileInfo.Directory.FullName, HANDLER_FILENAME));
                if (!configFileInfo.Exists)
                {
                    // A missing file throws instead of returning false, so document stays null and
                    // a later Init retries.
                    throw new FileNotFoundException("Media catalog Models file located at '" + configFileInfo.FullName + "' not found.");
                }
                document = new XmlDocument();
                document.Load(configFileInfo.FullName);

                ret = true;
            }
            else 
            {
                ret = false;
            }
            return ret;
        }
        #endregion

        #region protected methods

        protected void ThrowNotInitedException(BaseHandler handler)
        {
            throw new HandlerNotInitedException("Not Inited");
        }


        #endregion
    }
}
