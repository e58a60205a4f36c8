/*
 * Loads a handler's XML configuration once into the protected document that subclasses query. Init
 * looks for lib/Conf/AddressBook/HANDLER_FILENAME under the working directory, then
 * Conf/AddressBook under AppContext.BaseDirectory, and throws FileNotFoundException naming the
 * second path when neither exists. Subclasses set HANDLER_FILENAME before Init and call
 * ThrowNotInitedException while document is still null.
 */
using System.IO;
using System.Xml.Linq;
using VELRITIX.AccessDevice.AddressBookController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.AddressBookController.ModelHandling
{
    public class BaseHandler
    {
        protected XDocument document;

        public bool Init()
        {
            // Later calls keep the loaded document and do not reread the file, so edits reach only
            // a new handler.
            if (document == null)
            {
                // Resolved against the process working directory first, then beside the program.
                var docFileInfo = new FileInfo(
                    Path.Combine(
                        Directory.GetCurrentDirectory(),
                        "lib",
                        "Conf",
                        "AddressBook",
                        HANDLER_FILENAME));

                // lib/Conf of the installation is Conf beside the program, where the build puts the file.
                if (!docFileInfo.Exists)
                {
                    docFileInfo = new FileInfo(Path.Combine(AppContext.BaseDirectory, "Conf", "AddressBook", HANDLER_FILENAME));
                }

                if (!docFileInfo.Exists)
                {
                    throw new FileNotFoundException($"Address Book Models file located at '{docFileInfo.FullName}' not found.");
                }

                // Malformed XML makes XDocument.Load throw, leaving document null so a later Init
                // tries again.
                document = XDocument.Load(docFileInfo.FullName);
            }
            return true;
        }

        protected void ThrowNotInitedException(BaseHandler handler)
        {
            throw new HandlerNotInitedException($"{handler.GetType()} is not initialized.", OperationStatusInfo.ServiceInitNotYet);
        }
        protected string HANDLER_FILENAME = string.Empty;
    }
}
