using System.IO;
using System.Reflection;
using System.Xml;
using VELRITIX.AccessDevice.CloudAccessController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.CloudAccessController.ModelHandling {
    public class BaseHandler {

        protected XmlDocument document;

        /// <summary>
        /// The XML model file is loaded at most once per handler. Later calls reuse the loaded
        /// document and return true straight away.
        /// </summary>
        public bool Init() {

            if(document == null) {
                FileInfo callingAssemblyInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
                // The file is looked up next to the executing assembly. HANDLER_FILENAME must be
                // set by the subclass before Init is called.
                // If it is left empty, the lookup points at the directory itself.
                FileInfo handlerModelInfo = new FileInfo(Path.Combine(callingAssemblyInfo.Directory.FullName, HANDLER_FILENAME));
                if(!handlerModelInfo.Exists) {
                    throw new FileNotFoundException("Cloud Accesss Models file located at '" + handlerModelInfo.FullName + "' not found.");
                } else {
                    document = new XmlDocument();
                    // A malformed file makes Load throw, and in that case document stays null.
                    document.Load(handlerModelInfo.FullName);
                    return true;
                }
            }
            return true;
        }

        protected void ThrowNotInitedException(BaseHandler handler) {
            throw new HandlerNotInitiatedException(handler.GetType() + " is not initialized.", OperationStatusInfo.CLIENT_INTERNAL_ERROR);
        }

        protected string HANDLER_FILENAME = string.Empty;

    }

}
