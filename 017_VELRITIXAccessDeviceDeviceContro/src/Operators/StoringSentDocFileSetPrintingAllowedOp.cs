/*
 * Operator for ID 6778 that pairs a StoringSentDocFileSetCompatibilityOp with a table mapping
 * compatibility labels to permission keys and their code names. Both parts are built in the
 * constructor and handed to TemplateStringOpIntOp.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Net;
using OBROVIK.Utility.DomainModel;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// This is the key to set the access right of PDF encryption as printing allowed options.
    /// </summary>
    public class StoringSentDocFileSetPrintingAllowedOp : TemplateStringOpIntOp
    {
        /// <summary>
        /// The Constructor
        /// </summary>
        public StoringSentDocFileSetPrintingAllowedOp()
            : base(6778, "kmStoreSendingOriginalImageEncryptPDFprinPermit40bit", (int)IntegerValues.Off)
        {
            // The companion integer operator is held in the inherited templateIntOp field.
            templateIntOp = new StoringSentDocFileSetCompatibilityOp();
            
            Dictionary<string, Info> infoTable = new Dictionary<string, Info>();
            
            // Only codes 0 and 2 are named here, because the 40-bit key has no low-resolution
            // entry, unlike the 128-bit key below.
            Info info = new Info("kmStoreSendingOriginalImageEncryptPDFprinPermit40bit", (int)IntegerValues.Off);
            info[0] = "Not allowed";
            info[2] = "Allowed";
            infoTable.Add("Acrobat 3.0 and later", info);

            // Reusing the variable is harmless because the first Info is already stored in
            // infoTable.
            info = new Info("kmStoreSendingOriginalImageEncryptPDFprinPermit128bit", (int)IntegerValues.Off);
            info[0] = "Not allowed";
            info[1] = "Allowed (Low resolution only)";
            info[2] = "Allowed";
            infoTable.Add("Acrobat 5.0 and later", info);
            
            // The table has two entries, and Dictionary.Add would have thrown on a repeated label.
            setInfoTable(infoTable);
        } // end of constructor
    }
}
