using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// This is the key to set the selection of transmitted documents and stored files to monochrome, grayscale, or full color scanning.
    /// </summary>
    public class StoringSentDocForwardedImageColorSelectionOp : TemplateIntOp
    {
        /// <summary>
        /// The constructor
        /// </summary>
        public StoringSentDocForwardedImageColorSelectionOp()
            : base(6767, "kmStoreSendingOriginalImageColor", (int)IntegerValues.Off)
        {
            // Codes start at 1, and 0 has no label here. Labels are stored exactly as written,
            // including the underscore in code 4.
            Dictionary<int, string> valuesTable = new Dictionary<int, string>();
            valuesTable.Add(1, "Monochrome");
            valuesTable.Add(2, "Grayscale");
            valuesTable.Add(3, "Full Color");
            valuesTable.Add(4, "Auto Color_(Black and White)");
            valuesTable.Add(5, "Auto Color(Grayscale)");

            setValuesTable(valuesTable);
        }
		
    }
}
