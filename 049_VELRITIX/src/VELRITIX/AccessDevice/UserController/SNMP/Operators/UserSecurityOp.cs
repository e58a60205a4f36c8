/*
 * Locks and unlocks the device's user list and its account tracking settings over SNMP. Unlocking
 * writes a credential message built from the admin user passed to the constructor and then reads
 * the lock object back. If the value read does not equal the unlocked mask, it retries once with
 * the local-authentication byte appended. Locking writes a fixed 15-byte message to the same
 * object.
 */
using System.Collections.Generic;
using System.Text;
using VELRITIX.AccessDevice.UserController.Exceptions;
using VELRITIX.AccessDevice.UserController.ValueObjects;

namespace VELRITIX.AccessDevice.UserController.SNMP.Operators
{
    internal class UserSecurityOp : UserOperator
    {
        /// <summary>
        /// Added as the last byte of the message when local authentication is requested.
        /// </summary>
        private const byte LOCAL_AUTHENTICATION = 1;
        /// <summary>
        /// A read of the lock object that returns exactly this text counts as unlocked. Any other
        /// text counts as locked, including the empty string that a failed read gives.
        /// </summary>
        private const string SECURITY_UNLOCKED_MASK = "F";
        private UserValue adminValue;

        public UserSecurityOp(UserValue adminValue, Dictionary<string, string> mibDictionary) : base(mibDictionary)
        {
            this.adminValue = adminValue;
        }

        public bool LockSecurity()
        {
            byte[] securityMessage = new byte[] { 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70 };
            bool lockSecurityResult = SendSetMessage(USER_LIST_SECURITY_LOCK, securityMessage);
            return lockSecurityResult;
        }

        public bool UnLockSecurity()
        {
            // The first attempt leaves out the local-authentication byte. Both unlock SETs raise
            // the target's timeout to at least 30000.
            byte[] securityMessage = GenerateSecurityMessage(this.adminValue, false);
            bool unLockSecurityResult = SendSetMessage(30000, USER_LIST_SECURITY_LOCK, securityMessage);

            if (!IsSecurityUnlocked())
            {
                securityMessage = GenerateSecurityMessage(this.adminValue, true);
                unLockSecurityResult = SendSetMessage(30000, USER_LIST_SECURITY_LOCK, securityMessage);
            }
            // Returns the result of the last SET only, because the lock state is not read again
            // after the retry.
            return unLockSecurityResult;
        }

        public bool IsSecurityUnlocked()
        {
            bool isSecurityUnlocked = false;
            string securityLockMask = SendGetMessage(USER_LIST_SECURITY_LOCK);

            if (securityLockMask.Equals(SECURITY_UNLOCKED_MASK))
            {
                isSecurityUnlocked = true;
            }

            return isSecurityUnlocked;
        }

        public bool LockAccounting()
        {
            byte[] securityMessage = new byte[] { 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70 };
            bool isAccountingUnlocked = SendSetMessage(KEY_ACNT_SECURITY_LOCK, securityMessage);
            return isAccountingUnlocked;
        }

        /// <summary>
        /// Same two-step unlock for account tracking, but sent with the target's normal timeout.
        /// </summary>
        public bool UnlockAccounting()
        {
            byte[] securityMessage = GenerateSecurityMessage(this.adminValue, false);

            bool unlockSecurityAccountingResult = SendSetMessage(KEY_ACNT_SECURITY_LOCK, securityMessage);

            if (!IsAccountingUnlocked())
            {
                securityMessage = GenerateSecurityMessage(this.adminValue, true);
                unlockSecurityAccountingResult = SendSetMessage(KEY_ACNT_SECURITY_LOCK, securityMessage);
            }

            return unlockSecurityAccountingResult;
        }

        public bool IsAccountingUnlocked()
        {
            bool isAccountingUnlocked = false;
            string securityLockMask = SendGetMessage(KEY_ACNT_SECURITY_LOCK);

            if (securityLockMask.Equals(SECURITY_UNLOCKED_MASK))
            {
                isAccountingUnlocked = true;
            }
            return isAccountingUnlocked;
        }

        public static byte[] GenerateSecurityMessage(UserValue user, bool isLocalAuth)
        {
            return GenerateSecurityMessage(user.UserLogin, user.UserPassword, isLocalAuth);
        }

        /// <summary>
        /// The layout is a login length byte, the UTF-8 login, a password length byte, the UTF-8
        /// password, and then the optional byte 1. Example: login admin (5 bytes) with password pw
        /// (2 bytes) gives 1+5+1+2 = 9 bytes, or 10 with local authentication. The lengths are cast
        /// to byte, so each string must encode to at most 255 bytes. Only the password is
        /// defaulted, so a null login makes GetBytes throw.
        /// </summary>
        public static byte[] GenerateSecurityMessage(string loginString, string passwordString, bool isLocalAuth)
        {
            UTF8Encoding encode = new UTF8Encoding();
           
            //A WC1 may not require a password on the login page, so a null password is stored as empty.
            passwordString = passwordString ?? "";

            byte[] security;
            byte[] loginByte = encode.GetBytes(loginString);
            byte[] passwordByte = encode.GetBytes(passwordString);
            byte loginLength = (byte)loginByte.Length;
            byte passwordLength = (byte)passwordByte.Length;

            if (isLocalAuth)
            {
                security = new byte[1 + loginLength + 1 + passwordLength + 1];
            }
            else
            {
                security = new byte[1 + loginLength + 1 + passwordLength];
            }

            new byte[] { loginLength }.CopyTo(security, 0);
            loginByte.CopyTo(security, 1);
            new byte[] { passwordLength }.CopyTo(security, 1 + loginLength);
            passwordByte.CopyTo(security, 1 + loginLength + 1);

            if (isLocalAuth)
            {
                security[security.Length - 1] = LOCAL_AUTHENTICATION;
            }

            return security;
        }
    }
}
