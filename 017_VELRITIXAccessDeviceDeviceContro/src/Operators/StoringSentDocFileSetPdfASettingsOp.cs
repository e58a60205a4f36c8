/*
 * Integer setting for the PDF type, mapping 0 to Off and 1 to 5 to the PDF/A-1a through PDF/A-2u
 * variants. Unlike the other tables here, 0 is a listed entry.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFileSetPdfASettingsOp : TemplateIntOp
    {
        public StoringSentDocFileSetPdfASettingsOp()
            : base(0x1a7d, "kmStoreSendingOriginalImagePDFtype", 0)
        {
            var table = new Dictionary<int, string>();
            table.Add(0, "Off");
            table.Add(1, "PDF/A-1a");
            table.Add(2, "PDF/A-1b");
            table.Add(3, "PDF/A-2a");
            table.Add(4, "PDF/A-2b");
            table.Add(5, "PDF/A-2u");
            this.setValuesTable(table);
        }
    }
}
