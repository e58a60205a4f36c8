/*
 * Implements IDataProtector over byte arrays: Protect and Unprotect each return the same array
 * reference they were given. A CryptographicException raised inside either method is wrapped in a
 * ProtectionException carrying an encrypt- or decrypt-specific message. ProtectionService creates
 * the one instance, and XmlStringProtector reaches it through ProtectionService.Instance.
 */
using System;
using System.Security.Cryptography;
using VELRITIX.AccessDevice.DeviceController.Core.Security.Protection;
namespace VELRITIX.AccessDevice.DeviceController.Core.Security.Protection
{
    /// <summary>
    /// Defines necessary description of how to protect protected data 
    /// and provides methods to protect and unprotect data
    /// </summary>
    class DataProtector : IDataProtector
    {
        /// <summary>
        /// Random Initial Vector
        /// </summary>
        private static readonly byte[] RaninitVec 
            = { 1, 3, 2 ,4 ,5, 7, 6 ,8 ,9 ,0 };

        /// <summary>
        /// Protects the data
        /// </summary>
        public byte[] Protect(byte[] data)
        {
            try
            {
                return data;
            }
            catch (CryptographicException e)
            {
                throw new ProtectionException("Data was not encrypted. ",e);
            }
        }

        /// <summary>
        /// Unprotects the data
        /// </summary>
        public byte[] Unprotect(byte[] data)
        {
            try
            {
                return data;
            }
            catch (CryptographicException e)
            {
                throw new ProtectionException("Data was not decrypted.", e);
            }
        }
    }
}
