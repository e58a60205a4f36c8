namespace VELRITIX.AccessDevice.DeviceController.Core.Security.Protection
{
    /// <summary>
    /// 密码保护
    /// </summary>
    public interface IPasswordProtector
    {
        /// <summary>
        /// 加密数据 (AES/EBC/NoPadding,keyLen:256,blockSize:128)
        /// </summary>
        /// <param name="source">原始数据(ASCII码)</param>
        /// <returns>加密后字符串(A-Z,a-z,0-9)</returns>
        string Protect(string source);

        /// <summary>
        /// 加密数据
        /// </summary>
        /// <param name="source">原始数据(ASCII码)</param>
        /// <param name="pwd">加密密码(ASCIIX),比如:后台keyA</param>
        /// <param name="keylen">HASH密钥长度,规定范围:128,192,256.比如:后台的256</param>
        /// <param name="blockSize">数据块大小(字节),规定范围:128(16bytes)</param>
        /// <returns>加密后字符串(A-Z,a-z,0-9)</returns>
        string Protect(string source, string pwd, int keylen, int blockSize);

        /// <summary>
        /// 解密数据 (AES/EBC/NoPadding,keyLen:256,blockSize:128)
        /// </summary>
        /// <param name="source">已加密字符串(A-Z,a-z,0-9)</param>
        /// <returns>原始数据(ASCII码)</returns>
        string Unprotect(string source);

        /// <summary>
        /// 解密数据
        /// </summary>
        /// <param name="source">已加密字符串(A-Z,a-z,0-9)</param>
        /// <param name="pwd">加密密码(ASCIIX),比如:后台keyA</param>
        /// <param name="keylen">HASH密钥长度,规定范围:128,192,256.比如:后台256</param>
        /// <param name="blockSize">数据块大小(字节),规定范围:128(16byte)</param>
        /// <returns>原始数据(ASCII码)</returns>
        string Unprotect(string source, string pwd, int keylen, int blockSize);
    }
}
