/*
 * Unlocks and relocks device address-book security over SNMP using a username/password pair held
 * for the instance's lifetime. UnlockSecurity builds a length-prefixed credential message and
 * tries the primary lock OID first, then the extended OID, whose format carries a four-digit
 * password length and is sent with at least a 30000 timeout. On generations other than WC1 and
 * GDI2, if the device still reads as locked, both formats are tried again with a trailing
 * local-authentication flag. The device generation comes from Parent, and the user-authentication
 * state is read from the device once and then cached.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.AddressBookController.ModelHandling;
using System;
using System.Text;

namespace VELRITIX.AccessDevice.AddressBookController.Operators
{
    public class SecurityOp : BaseOp
    {
        private const string UnlockMask = "F";
        private const string lockValue = "FFFFFFFFFFFFFFF";
        private const byte LOCAL_AUTHENTICATION = 0x01;

        // unlock security
        private const string OID_kmAddrSecurityLock = ".1.3.6.1.4.1.1347.42.23.1.9.0";
        private const string OID_kmAddrSecurityLockExt = ".1.3.6.1.4.1.1347.42.23.1.27.0";
        private const string OID_kmAddrSecurityAuth = ".1.3.6.1.4.1.1347.42.23.1.8.0";

        /// <summary>
        /// Index 0 is the user name and index 1 the password. Fewer than two elements throws when a
        /// message is built.
        /// </summary>
        private readonly string[] credentials;
        /// <summary>
        /// -1 means "not read yet". A failed read also returns -1, so the value is queried again on
        /// the next call; any other value is kept.
        /// </summary>
        private int userAuthOn = -1;

        public SecurityOp(string[] credentials, IDeviceAddressBookController Parent) : base(Parent)
        {
            this.credentials = credentials;
        }

        #region local methods

        /// <summary>
        /// Layout is [name length byte][name][password length byte][password], plus a 0x01 byte for
        /// local authentication. For example, "ab"/"xyz" gives 02 'a' 'b' 03 'x' 'y' 'z' (7 bytes),
        /// or 8 bytes ending in 01. A password over 255 UTF-8 bytes returns an empty array, which
        /// UnlockSecurity treats as failure.
        /// </summary>
        private static byte[] GenerateSecurityMessage(string[] credentials, bool isLocalAuth)
        {
            var enc = new UTF8Encoding();

            byte[] userName = enc.GetBytes(credentials[0]);
            byte[] password = enc.GetBytes(credentials[1]);

            //password cannot be more than 255 length
            if (password.Length > 255)
            {
                return Array.Empty<byte>();
            }

            //set all header length
            var nameLength = (byte)userName.Length;
            var pwLength = (byte)password.Length;

            byte[] outData;
            if (isLocalAuth)
            {
                outData = new byte[1 + nameLength + 1 + pwLength + 1];
            }
            else
            {
                outData = new byte[1 + nameLength + 1 + pwLength];
            }

            new byte[] { nameLength }.CopyTo(outData, 0);
            userName.CopyTo(outData, 1);
            new byte[] { pwLength }.CopyTo(outData, 1 + nameLength);
            password.CopyTo(outData, 1 + nameLength + 1);
            if (isLocalAuth)
            {
                outData[outData.Length - 1] = LOCAL_AUTHENTICATION;
            }

            return outData;
        }

        /// <summary>
        /// Like GenerateSecurityMessage, but the password length is four ASCII decimal digits held
        /// in bNameLen, and there is no 255-byte cap. For example, "ab"/"xyz" gives 02 'a' 'b'
        /// "0003" 'x' 'y' 'z' (10 bytes), or 11 with the local flag.
        /// </summary>
        private static byte[] GenerateSecurityMessageExt(IList<string> credentials, bool isLocalAuth)
        {
            var enc = new UTF8Encoding();

            byte[] userName = enc.GetBytes(credentials[0]);
            byte[] password = enc.GetBytes(credentials[1]);
            string passwordLength = password.Length.ToString().PadLeft(4, '0');

            //set all header length
            var nameLength = (byte)userName.Length;
            byte[] bNameLen = enc.GetBytes(passwordLength);

            byte[] outData;
            if (isLocalAuth)
            {
                outData = new byte[1 + nameLength + 4 + password.Length + 1];
            }
            else
            {
                outData = new byte[1 + nameLength + 4 + password.Length];
            }

            new byte[] { nameLength }.CopyTo(outData, 0);
            userName.CopyTo(outData, 1);
            bNameLen.CopyTo(outData, 1 + nameLength);
            password.CopyTo(outData, 1 + nameLength + 4);
            if (isLocalAuth)
            {
                outData[outData.Length - 1] = LOCAL_AUTHENTICATION;
            }

            return outData;
        }

        #endregion

        /// <summary>
        /// On WC1 with user authentication off, the message is empty, so the primary set is skipped
        /// and the extended format is sent with the credentials. The return value reflects the last
        /// attempt made.
        /// </summary>
        public bool UnlockSecurity()
        {
            byte[] outData;
            if (Parent.GetDeviceGeneration() == AddressBookModel.DeviceGenerations.WC1)
            {
                if (IsUserAuthenticationOn())
                {
                    outData = GenerateSecurityMessage(credentials, false);
                }
                else
                {
                    outData = new UTF8Encoding().GetBytes("");
                }
            }
            else
            {
                outData = GenerateSecurityMessage(credentials, false);
            }

            // An empty message short-circuits the "&&", so nothing is sent to the primary OID and
            // the extended format is tried next.
            bool result = outData.Length != 0 && SendSetMessage(OID_kmAddrSecurityLock, outData);
            if (!result)
            {
                outData = GenerateSecurityMessageExt(credentials, false);
                result = SendSetMessage(30000, OID_kmAddrSecurityLockExt, outData);
            }

            //if neither wc1 nor gdi2 and not unlocked yet, try local authentication
            if (Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.WC1
                && Parent.GetDeviceGeneration() != AddressBookModel.DeviceGenerations.GDI2
                && !IsSecurityUnlocked())
            {
                // Runs only if the read-back still shows locked. The local-auth result replaces
                // the earlier one, and its extended retry uses the current timeout rather than the
                // 30000 minimum.
                outData = GenerateSecurityMessage(credentials, true);
                result = outData.Length != 0 && SendSetMessage(OID_kmAddrSecurityLock, outData);
                if (!result)
                {
                    outData = GenerateSecurityMessageExt(credentials, true);
                    result = SendSetMessage(OID_kmAddrSecurityLockExt, outData);
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the lock string to the primary OID, and to the extended OID only if that fails.
        /// </summary>
        public bool LockSecurity()
        {
            bool result = SendSetMessage(OID_kmAddrSecurityLock, lockValue);
            if (!result)
            {
                result = SendSetMessage(OID_kmAddrSecurityLockExt, lockValue);
            }
            return result;
        }

        /// <summary>
        /// Counts as unlocked when either OID reads exactly "F". The extended OID is read only if
        /// the primary does not. Read errors come back as empty strings and so count as locked.
        /// </summary>
        public bool IsSecurityUnlocked()
        {
            string unlocked = SendGetMessage(OID_kmAddrSecurityLock);
            if (!UnlockMask.Equals(unlocked))
            {
                unlocked = SendGetMessage(OID_kmAddrSecurityLockExt);
            }
            return UnlockMask.Equals(unlocked);
        }

        /// <summary>
        /// True for any value except 4, including -1 from a failed read.
        /// </summary>
        public bool IsUserAuthenticationOn()
        {
            if (userAuthOn == -1)
            {
                userAuthOn = SendGetIntMessage(OID_kmAddrSecurityAuth);
            }
            return userAuthOn != 4;
        }
    }
}
