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

		/// <summary>
		/// Writes a fixed 15-byte value to the lock OID.
		/// </summary>
		public bool LockSecurity()
		{
			byte[] array = new byte[15]{ 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70 };
			return SendSetMessage(USER_LIST_SECURITY_LOCK, array);
		}

		/// <summary>
		/// Tries the remote-auth form first. If read-back does not confirm the unlock, it retries
		/// with the local-auth flag. The result reflects only the last send.
		/// </summary>
		public bool UnLockSecurity()
		{
			byte[] value = GenerateSecurityMessage(adminValue, false);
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
			// Unlocked only when the read-back equals SECURITY_UNLOCKED_MASK exactly, compared
			// ordinally.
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
		/// Builds [login length][login][password length][password], plus a trailing 1 for local
		/// auth. Each length takes one byte, so login and password must each encode to at most 255
		/// UTF-8 bytes. A null password is sent as empty. Login "admin" with password "pw" gives 9
		/// bytes, or 10 with local auth.
		/// </summary>
		public static byte[] GenerateSecurityMessage(string loginString, string passwordString, bool isLocalAuth)
		{
			UTF8Encoding uTF8Encoding = new UTF8Encoding();
			passwordString = passwordString ?? "";
			byte[] bytes = uTF8Encoding.GetBytes(loginString);
			byte[] bytes2 = uTF8Encoding.GetBytes(passwordString);
			byte b = (byte)bytes.Length;
			byte b2 = (byte)bytes2.Length;
			byte[] array;
			if (isLocalAuth)
			{
				array = new byte[1 + b + 1 + b2 + 1];
			}
			else
			{
				array = new byte[1 + b + 1 + b2];
			}
			new byte[1] { b }.CopyTo(array, 0);
			bytes.CopyTo(array, 1);
			new byte[1] { b2 }.CopyTo(array, 1 + b);
			bytes2.CopyTo(array, 1 + b + 1);
			if (isLocalAuth)
			{
				array[array.Length - 1] = 1;
			}
			return array;
		}
	}
}
