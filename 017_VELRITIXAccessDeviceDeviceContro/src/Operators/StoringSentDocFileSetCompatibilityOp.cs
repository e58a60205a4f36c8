/*
 * Integer setting for the PDF compatibility level. It maps 1 and 2 to the Acrobat labels that the
 * changes-allowed and content-copying operators use as their info table keys.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFileSetCompatibilityOp : TemplateIntOp
    {
        public StoringSentDocFileSetCompatibilityOp()
            : base(0x1a74, "kmStoreSendingOriginalImageEncryptPDFlevel", 0)
        {
            var table = new Dictionary<int, string>();
            table.Add(1, "Acrobat 3.0 and later");
            table.Add(2, "Acrobat 5.0 and later");
            this.setValuesTable(table);
        }
    }
}
