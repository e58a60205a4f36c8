namespace VELRITIX.AccessDevice.DeviceController.Core.Security.Protection
{
    /// <summary>
    /// 字符串保护 string=>string
    /// </summary>
    public interface IStringProtector
    {
        /// <summary>
        /// 加密数据
        /// </summary>
        /// <param name="data">原字符串</param>
        /// <returns>加密后字符串</returns>
        string Protect(string data);

        /// <summary>
        /// 解密数据
        /// </summary>
        /// <param name="data">态字符串</param>
        /// <returns>解密后字符串</returns>
        string Unprotect(string data);
    }
}
