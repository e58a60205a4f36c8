/*
 * Holds a login and password pair for device access. Clone copies both. Equals matches only the
 * login, case-sensitively, and only against an object of exactly the same runtime type.
 */
using System;

namespace VELRITIX.AccessDevice.HyPASController.Types
{
	public class UserValue
	{
		public const string NOT_SUPPORTED = "N/A";

		private string strUserLogin = string.Empty;

		private string strUserPassword = string.Empty;

		public string UserLogin
		{
			get
			{
				return strUserLogin;
			}
			set
			{
				strUserLogin = value;
			}
		}

		public string UserPassword
		{
			get
			{
				return strUserPassword;
			}
			set
			{
				strUserPassword = value;
			}
		}

		public UserValue()
		{
		}

		public UserValue(string userLogin, string userPassword)
		{
			strUserLogin = userLogin;
			strUserPassword = userPassword;
		}

		public object Clone()
		{
			return new UserValue(strUserLogin, strUserPassword);
		}

		public bool Equals(object o)
		{
			// A null argument throws here because GetType is called before any check. A null login
			// on the other object throws as well.
			return o.GetType().Equals(GetType()) && ((UserValue)o).UserLogin.Equals(strUserLogin);
		}
	}
}
