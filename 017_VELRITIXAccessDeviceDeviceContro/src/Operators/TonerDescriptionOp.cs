/*
 * Sets up the inherited string-array operator for property 5552 with its key, and disallows
 * setting.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    using System.Net.Sockets;

    public class TonerDescriptionOp : TemplateStringArrayOp
    {
        public TonerDescriptionOp()
            : base(5552,"prtTonerDesrciption",1)
        {
            this.AllowSet = false;
        }
    }

}
