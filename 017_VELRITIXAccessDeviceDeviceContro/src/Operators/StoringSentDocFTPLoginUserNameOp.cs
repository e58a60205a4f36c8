namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// The FTP Login User Name
    /// </summary>
    public class StoringSentDocFTPLoginUserNameOp : TemplateStringOp
    {
        /// <summary>
        /// FTP login user name for storing sent documents.
        /// </summary>
        public StoringSentDocFTPLoginUserNameOp()
            : base(6762, "kmStoreSendingOriginalImageFTPsettingLoginName", (int)IntegerValues.On)
        {
        }
    }
}
