/*
 * Contract for the FTP adaptor: an argument check and two uploads, from a local file or from
 * bytes, returning integer status codes.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces
{
    /// <summary>
    /// 
    /// </summary>
    public interface IFtpAdaptor
    {
        bool TryConnect(FtpParams parameters);

        int Put(FtpParams parameters, string fileName, string path);

        int Put(FtpParams parameters, byte[] bytes, string path);
    }
}
