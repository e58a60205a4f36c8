/*
 * Base for XML configuration readers. A subclass sets configFileName in its constructor,
 * LoadDocument loads that file once from beside the assembly, and the subclass's readers then
 * query document.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using VELRITIX.AccessDevice.UserController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace UserControllerInternal
{
    internal class XmlConfigBase
    {
        protected XmlDocument document;
        protected string configFileName = string.Empty;

        /// <summary>
        /// Either returns true or throws. Once a load has succeeded, later calls return true
        /// without reading the file again.
        /// </summary>
        public bool LoadDocument()
        {
            if (this.document == null)
            {
                // The path is resolved against the folder of the assembly that contains
                // XmlConfigBase, not the working directory. The relative path, such as
                // Conf/UserSnmpOid.xml, must exist there.
                var executingPath = System.IO.Path.GetDirectoryName(typeof(XmlConfigBase).GetTypeInfo().Assembly.Location);
                FileInfo definitionFileInfo = new FileInfo(Path.Combine(executingPath, this.configFileName));
                if (!definitionFileInfo.Exists)
                {
                    throw new FileNotFoundException("exc_user_file_not_found", definitionFileInfo.FullName);
                }
                var loadedDocument = new XmlDocument();
                loadedDocument.Load(File.OpenRead(definitionFileInfo.FullName));
                this.document = loadedDocument;
                return true;
            }
            else
            {
                return true;
            }
        }

        protected void ThrowNotInitialized(XmlConfigBase handler)
        {
            throw new HandlerNotInitedException(OperationStatusInfo.HANDLING_NOT_INITIALIZED);
        }
    }
}
