/*
 * Binds property 6186, kmFaxForwardAddressType, as an integer setting. Only codes 3 to 6 are given
 * text labels, through setValuesTable.
 */
using System.Collections.Generic;
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxForwardAddrTypeOp : TemplateIntOp
    {
        public FaxForwardAddrTypeOp()
            : base(6186, "kmFaxForwardAddressType", 4)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            dic[3] = "Folder(FTP)";
            dic[4] = "Folder(SMB)";
            dic[5] = "FAX";
            dic[6] = "Email";
            setValuesTable(dic);
        }
    }
}
