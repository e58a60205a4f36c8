using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
	/// <summary>
	/// Account list information
	/// </summary>
	public class AccountsListValue : IEnumerable
	{
		/// <summary>
		/// Holds the list passed in by reference; changes through Accounts or the caller's list
		/// show in both.
		/// </summary>
		private List<AccountsValue> m_Accounts;

		/// <summary>
		/// AccountsListValue constructor
		/// </summary>
		public AccountsListValue()
		{
			m_Accounts = new List<AccountsValue>();
		}

		/// <summary>
		/// AccountsListValue constructor
		/// </summary>
		/// <param name="accounts"></param>
		public AccountsListValue(List<AccountsValue> accounts)
		{
			// A null list is stored as is, and later calls then throw.
			m_Accounts = accounts;
		}

		/// <summary>
		/// AccountsListValue constructor
		/// </summary>
		/// <param name="accounts"></param>
		public AccountsListValue(Dictionary<int, AccountsValue> accounts)
		{
			// Copies values in the dictionary's enumeration order; the keys are dropped.
			m_Accounts = new List<AccountsValue>();
			foreach (var entry in accounts)
			{
				m_Accounts.Add(entry.Value);
			}
		}

		/// <summary>
		/// Account information
		/// </summary>
		public List<AccountsValue> Accounts
		{
			get { return m_Accounts; }
		}

		/// <summary>
		/// Gets the user information from the username
		/// </summary>
		/// <param name="accountCode">username</param>
		/// <returns>User information。(If not, it returns NULL.)</returns>
		public AccountsValue GetAccount(string accountCode)
		{
			AccountsValue account = null;
			foreach (AccountsValue acc in m_Accounts)
			{
				if (acc.AccountID.Equals(accountCode))
				{
					account = acc;
					break;
				}
			}
			return account;
		}
		/// <summary>
		/// Gets the user information from an index
		/// </summary>
		/// <param name="index">Index</param>
		/// <returns>User information。(If the index is out of range, an IndexOutOfRangeException is thrown.)</returns>
		public AccountsValue GetAccount(int index)
		{
			// Checked up front so callers get IndexOutOfRangeException rather than the list's
			// ArgumentOutOfRangeException.
			if (index < 0 || index >= m_Accounts.Count)
			{
				throw new System.IndexOutOfRangeException();
			}
			else
			{
				return m_Accounts[index];
			}
		}

		/// <summary>
		/// search index from user information
		/// </summary>
		/// <param name="searchedAccountCode">search user information</param>
		/// <returns>index。（If it cannot find the user or search user information Index，-1 returns。）</returns>
		public int GetAccountIndex(AccountsValue searchedAccountCode)
		{
			// Matches by AccountID only, not by reference, so a different object with the same id
			// is found.
			return GetAccountIndex(searchedAccountCode.AccountID);
		}
		/// <summary>
		/// search index from username
		/// </summary>
		/// <param name="searchedAccountCode">search username</param>
		/// <returns>index。(If it cannot find the user or search user information Index,-1 returns。)</returns>
		public int GetAccountIndex(string searchedAccountCode)
		{
			// Stays -1 when no account matches.
			int ret = -1;
			int cnt = 0;
			foreach (AccountsValue acc in m_Accounts)
			{
				if (acc.AccountID.Equals(searchedAccountCode))
				{
					ret = cnt;
					break;
				}
				cnt++;
			}
			return ret;
		}

		/// <summary>
		/// Make user register
		/// </summary>
		public void AddAccount(AccountsValue account)
		{
			// AccountID is the uniqueness key; a duplicate throws instead of being ignored.
			if (!IsAccountExists(account))
			{
				m_Accounts.Add(account);
			}
			else
			{
				throw new System.ArgumentException("Cannot add user. User already exists in the list.");
			}
		}

		/// <summary>
		/// Exist judgment from account ID
		/// </summary>
		public bool IsAccountExists(AccountsValue account)
		{
			bool ret = false;
			foreach (AccountsValue acc in m_Accounts)
			{
				if (acc.AccountID.Equals(account.AccountID))
				{
					ret = true;
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Make the user count  (account controller) 
		/// </summary>
		/// <returns>true：exist、false：not exist</returns>
		public bool IsUserExists(string accountCode)
		{
			bool ret = false;
			foreach (AccountsValue acc in m_Accounts)
			{
				if (acc.AccountID.Equals(accountCode))
				{
					ret = true;
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Non-generic, so foreach yields object unless the loop variable is typed as
		/// AccountsValue.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return m_Accounts.GetEnumerator();
		}
	}
}
