namespace VELRITIX.AccessDevice.DeviceController.Core.Security.Protection
{
    /// <summary>
    /// 数据保护 bytes-bytes
    /// </summary>
    public interface IDataProtector
    {
        /// <summary>
        /// 加密数据
        /// </summary>
        /// <param name="data">原数据</param>
        /// <returns>加密后数据</returns>
        byte[] Protect(byte[] data);

        /// <summary>
        /// 解密数据
        /// </summary>
        /// <param name="data">原数据</param>
        /// <returns>解密后数据</returns>
        byte[] Unprotect(byte[] data);
    }
}
