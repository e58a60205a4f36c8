/*
 * String setting that, like the changes-allowed operator, is paired with a compatibility operator
 * as templateIntOp and has an info table keyed by the two Acrobat labels. Both entries map 0 to
 * Disable and 1 to Enable and differ only in device key.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFileSetContentCopyingOp : TemplateStringOpIntOp
    {
        public StoringSentDocFileSetContentCopyingOp()
            : base(0x1a7c, "kmStoreSendingOriginalImageEncryptPDFcopyAcc40bit", 0)
        {
            this.templateIntOp = new StoringSentDocFileSetCompatibilityOp();

            Dictionary<string, Info> infotable = new Dictionary<string, Info>();

            var info = new Info("kmStoreSendingOriginalImageEncryptPDFcopyAcc40bit", 0);
            info[0] = "Disable";
            info[1] = "Enable";
            infotable["Acrobat 3.0 and later"] = info;

            info = new Info("kmStoreSendingOriginalImageEncryptPDFcopyAcc128bit", 0);
            info[0] = "Disable";
            info[1] = "Enable";
            infotable["Acrobat 5.0 and later"] = info;

            this.setInfoTable(infotable);
        }
    }
}
