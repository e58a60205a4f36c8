/*
 * Locks and unlocks the device's user-list security over SNMP. Unlocking sends the admin
 * credentials as a length-prefixed message. If a read-back does not return the unlocked marker F,
 * it retries once with the local-authentication flag appended.
 */
using System.Collections.Generic;
using System.Text;
using VELRITIX.AccessDevice.HyPASController.Types;
using BaseOperator = VELRITIX.AccessDevice.OptionalFunctionsController.Snmp.BaseOperator;

namespace VELRITIX.AccessDevice.HyPASController.Operators
{
	internal class UserSecurityOp : BaseOperator
	{
		private const byte LOCAL_AUTHENTICATION = 1;

		private const string SECURITY_UNLOCKED_MASK = "F";

		private UserValue adminValue;

		public UserSecurityOp(UserValue adminValue, IDictionary<string, string> mibDictionary)
			: base(mibDictionary)
		{
			this.adminValue = adminValue;
		}

		public bool LockSecurity()
		{
			byte[] lockValue = new byte[15]{ 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70 };
			return SendSetMessage(USER_LIST_SECURITY_LOCK, lockValue);
		}

		public bool UnLockSecurity()
		{
			byte[] value = GenerateSecurityMessage(adminValue, false);
			// When the retry runs it overwrites this result, so the return reflects the last set
			// call rather than the read-back check.
			bool result = SendSetMessage(30000, USER_LIST_SECURITY_LOCK, value);
			if (!IsSecurityUnlocked())
			{
				value = GenerateSecurityMessage(adminValue, true);
				result = SendSetMessage(30000, USER_LIST_SECURITY_LOCK, value);
			}
			return result;
		}

		public bool IsSecurityUnlocked()
		{
			bool result = false;
			// The reply must equal F exactly. Any other reply counts as locked.
			if (SendGetMessage(USER_LIST_SECURITY_LOCK).Equals("F"))
			{
				result = true;
			}
			return result;
		}

		public static byte[] GenerateSecurityMessage(UserValue user, bool isLocalAuth)
		{
			return GenerateSecurityMessage(user.UserLogin, user.UserPassword, isLocalAuth);
		}

		/// <summary>
		/// The layout is login length, login bytes, password length, password bytes, then a
		/// trailing 1 for local authentication. Login ab with password xyz gives 8 bytes: 2, a, b,
		/// 3, x, y, z, 1. A null password is sent as empty. A null login makes GetBytes throw.
		/// </summary>
		public static byte[] GenerateSecurityMessage(string loginString, string passwordString, bool isLocalAuth)
		{
			UTF8Encoding encoding = new UTF8Encoding();
			passwordString = passwordString ?? "";
			byte[] loginBytes = encoding.GetBytes(loginString);
			byte[] passwordBytes = encoding.GetBytes(passwordString);
			// The byte casts wrap above 255 UTF-8 bytes. The array is then too small and CopyTo
			// throws.
			byte loginLength = (byte)loginBytes.Length;
			byte passwordLength = (byte)passwordBytes.Length;
			byte[] message;
			if (isLocalAuth)
			{
				message = new byte[1 + loginLength + 1 + passwordLength + 1];
			}
			else
			{
				message = new byte[1 + loginLength + 1 + passwordLength];
			}
			new byte[1] { loginLength }.CopyTo(message, 0);
			loginBytes.CopyTo(message, 1);
			new byte[1] { passwordLength }.CopyTo(message, 1 + loginLength);
			passwordBytes.CopyTo(message, 1 + loginLength + 1);
			if (isLocalAuth)
			{
				message[message.Length - 1] = 1;
			}
			return message;
		}
	}
}
