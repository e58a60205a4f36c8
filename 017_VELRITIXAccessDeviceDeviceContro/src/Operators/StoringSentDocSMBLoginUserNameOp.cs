namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// SMB Host Login User Name of the Send and Store Device
    /// </summary>
    public class StoringSentDocSMBLoginUserNameOp : TemplateStringOp
    {
        /// <summary>
        /// SMB login user name for storing sent documents.
        /// </summary>
        public StoringSentDocSMBLoginUserNameOp()
            : base(6757, "kmStoreSendingOriginalImageSMBsettingLoginName", (int)IntegerValues.On)
        {
        }
    }
}
