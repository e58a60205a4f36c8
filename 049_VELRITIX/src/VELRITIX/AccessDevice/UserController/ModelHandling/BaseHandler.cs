/*
 * Shared base for handlers backed by an XML file. A subclass sets HANDLER_FILENAME in its
 * constructor, and Init then loads that file, resolved against the folder of this assembly, into
 * the cached document. Subclass methods check document and throw HandlerNotInitedException through
 * ThrowNotInitedException when Init was never called.
 */
using VELRITIX.AccessDevice.UserController.Exceptions;
using System.Reflection;
using System.Xml;

namespace VELRITIX.AccessDevice.UserController.ModelHandling
{
    internal class BaseHandler
    {
        protected string HANDLER_FILENAME = string.Empty;

        protected XmlDocument document;

        public bool Init()
        {
            // The file is loaded only once and later calls keep the same document. Init either
            // returns true or throws.
            if (document == null)
            {
                var path = typeof(BaseHandler).GetTypeInfo().Assembly.Location;
                var rootFolder = Path.GetDirectoryName(path);
                FileInfo fi = new FileInfo(Path.Combine(rootFolder!, HANDLER_FILENAME));
                if (!fi.Exists)
                    throw new FileNotFoundException("exc_user_file_not_found", fi.FullName);

                document = new XmlDocument();
                document.Load(File.OpenRead(fi.FullName));
                return true;
            }
            return true;
        }
        protected void ThrowNotInitedException(BaseHandler handler)
        {
            throw new HandlerNotInitedException(OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Cannot_Connect_KMP);
        }
    }
}
