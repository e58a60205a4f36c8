/*
 * Integer setting for high-compression PDF image quality, mapping 1, 2 and 3 to Compression Ratio
 * Priority, Standard and Quality Priority.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFileSetHighCompPdfImageOp : TemplateIntOp
    {
        public StoringSentDocFileSetHighCompPdfImageOp()
            : base(0x1a72, "kmStoreSendingOriginalImageHighCompressPDFquality", 0)
        {
            var table = new Dictionary<int, string>();
            table.Add(1, "Compression Ratio Priority");
            table.Add(2, "Standard");
            table.Add(3, "Quality Priority");
            this.setValuesTable(table);
        }
    }
}
