using System.Collections.Generic;
using System.Xml.Linq;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML
{
    /// <summary>
    /// Base of the readers/writers of the device user list file ("DeviceUserList" root).
    /// </summary>
    internal abstract class BaseUserXmlReaderWriter
    {
        /// <summary>
        /// Name of the file the written document is stored under.
        /// </summary>
        protected const string FileName = "DeviceUserList.xml";

        /// <summary>
        /// Name of the root node (without its version suffix).
        /// </summary>
        public string NodeRootName => "DeviceUserList";

        /// <summary>
        /// Reads the document into the model; true when something was read.
        /// </summary>
        public abstract bool Read(XDocument document, SubmitModel model);

        /// <summary>
        /// Writes the model's users for the given device model, keyed by the file name.
        /// </summary>
        public abstract KeyValuePair<string, XDocument> Write(SubmitModel model, string modelName, bool isFaxBoardInstalled);
    }
}
