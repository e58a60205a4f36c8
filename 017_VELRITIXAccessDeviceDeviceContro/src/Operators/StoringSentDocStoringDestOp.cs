/*
 * Integer operator for ID 6752 and key kmStoreSendingOriginalImageStoreMethod, with a table naming
 * the storing-destination codes; its GetProperty only forwards to the base.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// The storing destination of sent documents.
    /// </summary>
    public class StoringSentDocStoringDestOp : TemplateIntOp
    {
        public StoringSentDocStoringDestOp()
            : base(6752, "kmStoreSendingOriginalImageStoreMethod", (int)IntegerValues.Off)
        {
            // Codes 0, 2, 4 and 8 are single bits or zero, so values such as 1, 3 or 6 have no
            // entry in this table.
            Dictionary<int, string> valuesTable = new Dictionary<int, string>();
            valuesTable.Add(0, "None");
            valuesTable.Add(2, "Folder(SMB)");
            valuesTable.Add(4, "Folder(FTP)");
            valuesTable.Add(8, "Email");

            setValuesTable(valuesTable);
        }

        public override RequestResult GetProperty(object idparam)
        {
            return base.GetProperty(idparam);
        } // end of method GetProperty

    } // end of class StoringSentDocStoringDestOp
}
