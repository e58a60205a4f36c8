/*
 * Contract for moving a SubmitModel to and from XML. Read fills a given model and returns a bool;
 * Write returns a keyed document.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML.Abstract
{
    interface IXmlReaderWriter
    {
        bool Read(XDocument document, SubmitModel model);
        KeyValuePair<string, XDocument> Write(SubmitModel settings);
        string NodeRootName { get; }
    }
}
