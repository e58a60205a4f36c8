/*
 * Event args for XML output: besides the element that rows are added under, it carries the owning
 * XmlDocument, which is needed to create new elements before they can be appended.
 */
using OBROVIK.Utility.Common.ImportExport.Models;
using System.Xml;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.BuilderEventArgs
{
    #region Class AddXmlRowEventArgs

    internal class AddXmlRowEventArgs : AddRowEventArgs<XmlElement>
    {
        #region Constructor

        public AddXmlRowEventArgs(XmlElement writer, XmlDocument document, FormatColumnParameters formatParameters)
            : base(writer, formatParameters)
        {
            Document = document;
        }

        #endregion

        #region Properties

        public XmlDocument Document { get; private set; }

        #endregion
    }

    #endregion
}
