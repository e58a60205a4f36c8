using VELRITIX.AccessDevice.DeviceController.Net;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// On: Prohibits editing of PDF Document sent by Scan and Store
    /// Off: Allows editing of PDF Document sent by Scan and Store
    /// </summary>
    public class StoringSentDocFileSetPdfEncryptionOp : TemplateIntOp
    {
        /// <summary>
        /// The Constructor
        /// </summary>
        public StoringSentDocFileSetPdfEncryptionOp()
            : base(6771, "kmStoreSendingOriginalImageEncryptPDFenable", (int)IntegerValues.Off, typeof(On1Off0Enum))
        {
        }
    } // end of class StoringSentDocFileSetPdfEncryptionOp

}
