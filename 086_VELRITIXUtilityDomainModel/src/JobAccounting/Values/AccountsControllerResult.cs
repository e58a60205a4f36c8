using System;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
	/// <summary>
	/// account controller result information
	/// </summary>
	public class AccountsControllerResult
	{
		/// <summary>
		/// Key names under which this result and a cancel are passed around; their spelling must
		/// match wherever they are looked up.
		/// </summary>
		public const string ACCOUNT_CONTROLLER_RESULT = "ACCOUNT_CONTROLLER_RESULT";
		public const string ACCOUNT_CONTROLLER_CANCLE_EVENT = "ACCOUNT_CONTROLLER_CANCLE_EVENT";

		private String deviceID;
		/// <summary>
		/// Defaults to false, so a result nobody fills in reads as a negative judgment.
		/// </summary>
		private Boolean result = false;
		private String reason;
		/// <summary>
		/// One account per result, despite the plural field name.
		/// </summary>
		private AccountsValue accounts;
        /// <summary>
        /// Starts at 1, not 0.
        /// </summary>
        private Int32 count = 1;

		/// <summary>
		/// The device Id
		/// </summary>
		public String DeviceID
		{
			get { return deviceID; }
			set { deviceID = value; }
		}

		/// <summary>
		/// Judgment result
		/// </summary>
		public Boolean Result
		{
			get { return result; }
			set { result = value; }
		}

		/// <summary>
		/// Why
		/// </summary>
		public String Reason
		{
			get { return reason; }
			set { reason = value; }
		}

		/// <summary>
		/// Account information
		/// </summary>
		public AccountsValue Account
		{
			get { return accounts; }
			set { accounts = value; }
		}

        /// <summary>
        /// Count Limit
        /// </summary>
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
    }
}
