/*
 * String setting whose device key and value labels depend on the PDF compatibility level. It is
 * paired with a StoringSentDocFileSetCompatibilityOp set as templateIntOp. The info table is keyed
 * by the same labels that that operator maps from 1 and 2.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFileSetChangesAllowedOp : TemplateStringOpIntOp
    {
        public StoringSentDocFileSetChangesAllowedOp()
            : base(0x1a7b, "kmStoreSendingOriginalImageEncryptPDFeditPermit40bit", 0)
        {
            templateIntOp = new StoringSentDocFileSetCompatibilityOp();
            var infoTable = new Dictionary<string, Info>();

            var info = new Info("kmStoreSendingOriginalImageEncryptPDFeditPermit40bit", 0);
            info[0] = "Not allowed";
            info[1] = "Commenting";
            info[2] = "Page layout except extracting pages";
            info[3] = "Any except extracting pages";
            infoTable["Acrobat 3.0 and later"] = info;

            // The same number means different text at each level: 1 is Commenting under Acrobat
            // 3.0, while under Acrobat 5.0 Commenting is 2.
            info = new Info("kmStoreSendingOriginalImageEncryptPDFeditPermit128bit", 0);
            info[0] = "Not allowed";
            info[1] = "Inserting/Deleting/Rotating pages";
            info[2] = "Commenting";
            info[3] = "Any except extracting pages";
            infoTable["Acrobat 5.0 and later"] = info;

            this.setInfoTable(infoTable);
        }
    }
}
