using System.Collections.Generic;
using System.Xml.Linq;
using AuthenticationSettings;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;

namespace UserXmlImport
{
    /// <summary>
    /// Base of the device user list importers: reads a "DeviceUserList" document into the submit
    /// model and builds that document back from the model.
    /// </summary>
    internal abstract class ImporterBase : ISubmitDocumentMapper
    {
        /// <summary>
        /// Name of the file the built document is stored under.
        /// </summary>
        protected const string FileName = "DeviceUserList.xml";

        /// <inheritdoc />
        public string Name => "DeviceUserList";

        /// <summary>
        /// Fills the submit model from the document; true when something was read.
        /// </summary>
        public abstract bool ImportFromDocument(XDocument document, SubmitModel submitModel);

        /// <summary>
        /// Builds the document for the given device model, keyed by its file name.
        /// </summary>
        public abstract KeyValuePair<string, XDocument> BuildDocument(SubmitModel submitModel, string username, bool enable);

        /// <inheritdoc />
        public bool ValidateDocument(XDocument document, SubmitModel model)
        {
            return ImportFromDocument(document, model);
        }

        /// <inheritdoc />
        public virtual KeyValuePair<string, XDocument> ToKeyedDocument(SubmitModel model)
        {
            // No device model is known here; the document is built in classic mode, as the zip
            // export does.
            return BuildDocument(model, string.Empty, true);
        }
    }
}
