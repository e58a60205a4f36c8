/*
 * Switches a device's security lock on and off over SNMP, using administrator credentials given at
 * construction. Unlocking sends a binary credential message and locking sends a fixed string. The
 * general lock tries a standard object id first and falls back to an extended one that needs a
 * different credential layout, while the user lock uses a single object id with no fallback. A
 * lock reads as open only when the device returns exactly "F".
 */
using System;
using System.Collections.Generic;
using System.Text;
using VELRITIX.AccessDevice.DeviceController.Snmp;

namespace VELRITIX.AccessDevice.NetworkGroupsController.Operators
{
    internal sealed class SecurityOperator : BaseOperator
    {
        #region Private members

        /// <summary>
        /// A queried value must equal this exactly to count as open; null or any other string
        /// counts as locked.
        /// </summary>
        private const string UnlockMask = "F";
        private const string LockValue = "FFFFFFFFFFFFFFF";
        /// <summary>
        /// Trailer byte added to either credential message when local authentication is requested.
        /// </summary>
        private const byte LocalAuthentication = 0x01;

        /// <summary>
        /// Index 0 is the administrator id and index 1 the password, and both message builders read
        /// these two entries, so the array needs at least two.
        /// </summary>
        private readonly string[] _credentials;
        private readonly bool _isLocalAuthentication;

        #endregion

        #region Constructor

        public SecurityOperator(string[] credentials, bool isLocalAuthentication, SnmpPACController snmpController) : base(snmpController)
        {
            _credentials = credentials;
            _isLocalAuthentication = isLocalAuthentication;
        }

        #endregion

        #region Public methods

        public bool UnlockSecurity()
        {
            byte[] valueToSet = GenerateSecurityMessage(_credentials, _isLocalAuthentication);
            // The && skips the standard send when the message is empty (password over 255 bytes);
            // that case, like a failed set, falls through to the extended layout and object id.
            bool res = valueToSet.Length > 0 && 
                SendSetMessage(".1.3.6.1.4.1.1347.42.27.2.0", valueToSet);
            
            if (!res)
            {
                //expnd version
                valueToSet = GenerateSecurityMessageExt(_credentials, _isLocalAuthentication);
                res = SendSetMessage(".1.3.6.1.4.1.1347.42.27.9.0", valueToSet);
            }

            return res;
        }

        public bool LockSecurity()
        {
            bool res = SendSetMessage(".1.3.6.1.4.1.1347.42.27.2.0", LockValue);
            //if std lock method does not work use expnd version
            if (!res)
            {
                res = SendSetMessage(".1.3.6.1.4.1.1347.42.27.9.0", LockValue);
            }

            return res;
        }

        public bool IsSecurityUnlocked()
        {
            // The extended object id is queried only when the standard answer is not "F", matching
            // the fallback order used for locking and unlocking.
            string value = SendGetMessage(".1.3.6.1.4.1.1347.42.27.2.0");
            // if std lock method does not work use expnd version
            if (!UnlockMask.Equals(value))
            {

                value = SendGetMessage(".1.3.6.1.4.1.1347.42.27.9.0");
            }

            return UnlockMask.Equals(value);
        }

        public bool IsUsersSecurityUnlocked()
        {
            bool isUnlocked = false;

            var value = SendGetMessage("1.3.6.1.4.1.1347.42.24.1.6.0");
            // Compares against the constant, as IsSecurityUnlocked does, so a null value
            // reports locked.
            if (UnlockMask.Equals(value))
            {
            	isUnlocked = true;
            }

            return isUnlocked;
        }

        public bool UnLockUsersSecurity()
        {
            // Uses the standard layout with no extended fallback and no empty check, so an
            // over-long password sends an empty array.
            var valueToSet = GenerateSecurityMessage(_credentials, _isLocalAuthentication);
            return SendSetMessage("1.3.6.1.4.1.1347.42.24.1.6.0", valueToSet);
        }

        public bool LockUsersSecurity()
        {
            return SendSetMessage("1.3.6.1.4.1.1347.42.24.1.6.0", LockValue);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds [id length byte][id UTF-8][password length byte][password UTF-8][0x01 if local].
        /// With id "op", password "xyz" and local auth, the result is 1+2+1+3+1 = 7 bytes: 02 'o'
        /// 'p' 03 'x' 'y' 'z' 01. A password over 255 bytes returns an empty array, since its
        /// length cannot fit the one-byte field.
        /// </summary>
        private static byte[] GenerateSecurityMessage(string[] credentials, bool isLocalAuth)
        {
            var asc = new UTF8Encoding();
            var adminId = asc.GetBytes(credentials[0]);
            var adminPass = asc.GetBytes(credentials[1]);
            byte[] resValue;

            if (adminPass.Length > 255) return Array.Empty<byte>();

            var adminIdLen = (byte) adminId.Length;
            var adminPwsLen = (byte) adminPass.Length;

            if (isLocalAuth)
            {
                resValue = new byte[1 + adminIdLen + 1 + adminPwsLen + 1];
            }
            else
            {
                resValue = new byte[1 + adminIdLen + 1 + adminPwsLen];
            }
			
	        var bytes = new byte[] { adminIdLen };
            bytes.CopyTo(resValue, 0);
            adminId.CopyTo(resValue, 1);

            bytes = new byte[] { adminPwsLen };
            bytes.CopyTo(resValue, 1 + adminIdLen);
            adminPass.CopyTo(resValue, 1 + adminIdLen + 1);

            if (isLocalAuth)
            {
                resValue[resValue.Length - 1] = LocalAuthentication;
            }

            return resValue;
        }

        /// <summary>
        /// Same layout except that the password length is four ASCII decimal digits, so a password
        /// longer than 255 bytes fits. A 12-byte password writes "0012" (bytes 30 30 31 32), giving
        /// 1 + id length + 4 + 12 bytes, plus the 0x01 trailer when local.
        /// </summary>
        private static byte[] GenerateSecurityMessageExt(IList<string> credentials, bool isLocalAuth)
        {
            var asc = new UTF8Encoding();
            byte[] resValue;

            var adminId = asc.GetBytes(credentials[0]);

            var adminPass = asc.GetBytes(credentials[1]);

			// add padding to length of _credentials[1], pad left with 0, total length 4 
			var adminPassLengthStr = adminPass.Length.ToString().PadLeft(4, '0');

            // length for _credentials[0]
            var adminIdLen = (byte)adminId.Length;

			// convert length _credentials[1] to byte array
            var adminPassLen = asc.GetBytes(adminPassLengthStr);
            
            if (isLocalAuth)
            {
                resValue = new byte[1 + adminIdLen + 4 + adminPass.Length + 1];
            }
            else
            {
                resValue = new byte[1 + adminIdLen + 4 + adminPass.Length];
            }

            var bytes = new byte[] { adminIdLen };
            bytes.CopyTo(resValue, 0);
            adminId.CopyTo(resValue, 1);

			// copy adminPassLen after adminId, skip 4 bytes
            adminPassLen.CopyTo(resValue, 1 + adminIdLen);
            adminPass.CopyTo(resValue, 1 + adminIdLen + 4);

            if (isLocalAuth)
            {
                resValue[resValue.Length - 1] = LocalAuthentication;
            }

            return resValue;
        }

        #endregion
    }
}
