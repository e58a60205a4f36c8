/*
 * Names the integer codes the device uses for the paper size setting of the
 * kmcpylPaperSizeForNondetectableOriginal key, and hands that table to the TemplateIntOp base.
 */
using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator of paper size for small original
    /// </summary>
    class PaperSizeForSmallOriginalOp : TemplateIntOp
    {
        #region Constructor

        /// <summary>
        /// constructor
        /// </summary>
        public PaperSizeForSmallOriginalOp()
            : base((int)PropertyID.PROP_PAPERSIZE_FORSMALLORIGINAL, "kmcpylPaperSizeForNondetectableOriginal", 2)
        {
            // The table holds codes 1 through 11 with no gaps. Each code is paired with one
            // display name, so a code outside 1 to 11 has no entry here.
            Dictionary<int, string> valuesTable = new Dictionary<int, string>();

            valuesTable[1] = "A4-R";
            valuesTable[2] = "A4";
            valuesTable[3] = "A5-R";
            valuesTable[4] = "A6-R";
            valuesTable[5] = "B5-R";
            valuesTable[6] = "B5";
            valuesTable[7] = "B6";
            valuesTable[8] = "Letter-R";
            valuesTable[9] = "Letter";
            valuesTable[10] = "Statement";
            valuesTable[11] = "Default paper source";
            setValuesTable(valuesTable);
        }
        #endregion
    }
}
