using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace VELRITIX.Worker.Export.Helpers.ExportWorkers
{
    /// <summary>
    /// Writes the export model as XML: one "Row" element per data row, with one "Column" element
    /// per cell carrying the header text as its name attribute.
    /// </summary>
    public sealed class XMLExportWorker : IExportWorker
    {
        public Stream GetContent(ExportModel model)
        {
            var memoryStream = new MemoryStream();
            // As with the CSV worker, a model without header gives an empty stream.
            if (model?.Header == null)
            {
                return memoryStream;
            }

            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false };
            using (var writer = XmlWriter.Create(memoryStream, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("Export");
                if (!string.IsNullOrEmpty(model.Name))
                {
                    writer.WriteAttributeString("name", model.Name);
                }

                foreach (var dataRow in model.Data)
                {
                    writer.WriteStartElement("Row");
                    foreach (var (header, value) in model.Header.Zip(dataRow))
                    {
                        writer.WriteStartElement("Column");
                        writer.WriteAttributeString("name", header);
                        writer.WriteString(value ?? string.Empty);
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }

            memoryStream.Position = 0;
            return memoryStream;
        }
    }
}
