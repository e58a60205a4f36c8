using VELRITIX.AccessDevice.AccountController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Xml;
using System.Reflection;
using System.IO;

namespace VELRITIX.AccessDevice.AccountController.ModelHandling
{
    /// <summary>
    /// Base for handlers that load one XML file, named by HANDLER_FILENAME, from the folder of the
    /// executing assembly.
    /// </summary>
    public class BaseHandler
    {
        protected string HANDLER_FILENAME = string.Empty;

        protected XmlDocument document = null;

        /// <summary>
        /// Loads the file only once. Later calls return true without reloading, so edits to the
        /// file are not picked up.
        /// </summary>
        public bool Init()
        {
            bool ret = false;

            if (document == null)
            {
                System.IO.FileInfo assemblyInfo = new FileInfo(
                    Assembly.GetExecutingAssembly().Location);
                // HANDLER_FILENAME must be relative to the assembly folder.
                FileInfo fileInfo = new FileInfo(
                    Path.Combine(assemblyInfo.Directory.FullName, HANDLER_FILENAME));
                if (!fileInfo.Exists)
                {
                    // A missing file throws instead of returning false. As a result, the shown
                    // code never returns false.
                    throw new FileNotFoundException(
                        string.Format("Job's Models file located at '{0}' not found.",
                        fileInfo.FullName));
                }
                document = new XmlDocument();
                // XmlDocument.Load throws XmlException on malformed XML. In that case document
                // stays non-null but empty, and later Init calls will not retry.
                document.Load(fileInfo.FullName);
                ret = true;
            }
            else
            {
                ret = true;
            }

            return ret;
        }

        protected void ThrowNotInitedException(BaseHandler handler)
        {
            throw new HandlerNotInitedException(
                string.Format("{0} is not initialized.", handler.GetType()),
                OperationStatusInfo.ERROR_RESOURCE_NOT_AVAILABLE);
        }

    }
}
