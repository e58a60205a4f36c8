using System.Collections.Generic;

namespace VELRITIX.Worker.Export.Helpers.ExportWorkers
{
    /// <summary>
    /// What an export worker writes: a header row, the data rows, and the name of the export.
    /// </summary>
    public class ExportModel
    {
        /// <summary>
        /// Name of the export (the root element name of an XML export).
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Column captions.
        /// </summary>
        public List<string> Header { get; set; }

        /// <summary>
        /// One list of cell texts per row, in header order.
        /// </summary>
        public List<List<string>> Data { get; set; } = new List<List<string>>();
    }
}
