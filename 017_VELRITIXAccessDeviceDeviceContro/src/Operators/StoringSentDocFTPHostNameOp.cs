/*
 * String operator for ID 6759 and key kmStoreSendingOriginalImageFTPsettingAddr; all reading and
 * writing behaviour is inherited from TemplateStringOp.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// The FTP Host Name
    /// </summary>
    public class StoringSentDocFTPHostNameOp : TemplateStringOp
    {
        public StoringSentDocFTPHostNameOp()
            : base(6759, "kmStoreSendingOriginalImageFTPsettingAddr", (int)IntegerValues.On)
        {
        }
    }
}
