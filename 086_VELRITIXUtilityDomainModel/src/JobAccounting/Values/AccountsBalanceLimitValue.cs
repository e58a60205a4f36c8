namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
	/// <summary>
	/// Balance count restriction item information
	/// </summary>
	public class AccountsBalanceLimitValue
	{
		/// <summary>
		/// Defaults to 0, unlike the -1 used in AccountsBalanceItemValue, so an unset id looks the
		/// same as id 0.
		/// </summary>
		private int m_Id;
		/// <summary>
		/// Every limit starts as Unknown until read from the device, so Unknown means not yet
		/// loaded rather than no limit.
		/// </summary>
		private balanceLimits m_BalLim_TotalPrint = balanceLimits.Unknown;
		private balanceLimits m_BalLim_TotalFullColorPrint = balanceLimits.Unknown;
		private balanceLimits m_BalLim_TotalMonoColorPrint = balanceLimits.Unknown;
		private balanceLimits m_BalLim_CopyTotal = balanceLimits.Unknown;
		private balanceLimits m_BalLim_CopyFullColor = balanceLimits.Unknown;
		private balanceLimits m_BalLim_CopyMonoColor = balanceLimits.Unknown;
		private balanceLimits m_BalLim_PrinterTotal = balanceLimits.Unknown;
		private balanceLimits m_BalLim_PrinterFullColor = balanceLimits.Unknown;
		private balanceLimits m_BalLim_ScanOther = balanceLimits.Unknown;
		private balanceLimits m_BalLim_ScanTotal = balanceLimits.Unknown;
		private balanceLimits m_BalLim_FaxSend = balanceLimits.Unknown;

		/// <summary>
		/// AccountsBalanceLimitValue constructor
		/// </summary>
		public AccountsBalanceLimitValue()
		{
		}

		/// <summary>
		/// AccountsBalanceLimitValue constructor
		/// </summary>
		/// <param name="index">ID</param>
		public AccountsBalanceLimitValue(int index)
		{
			// Only the id is set; every limit stays Unknown.
			m_Id = index;
		}

		/// <summary>
		/// ID属性
		/// </summary>
		public int Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}

		/// <summary>
		/// One for total printing restriction property
		/// </summary>
		public balanceLimits BalLim_TotalPrint
		{
			get { return m_BalLim_TotalPrint; }
			set { m_BalLim_TotalPrint = value; }
		}

		/// <summary>
		/// Full-color printing restriction property
		/// </summary>
		public balanceLimits BalLim_TotalFullColorPrint
		{
			get { return m_BalLim_TotalFullColorPrint; }
			set { m_BalLim_TotalFullColorPrint = value; }
		}

		/// <summary>
		/// Black printing restrictions property
		/// </summary>
		public balanceLimits BalLim_TotalMonoColorPrint
		{
			get { return m_BalLim_TotalMonoColorPrint; }
			set { m_BalLim_TotalMonoColorPrint = value; }
		}

		/// <summary>
		/// Total copy limits properties
		/// </summary>
		public balanceLimits BalLim_CopyTotal
		{
			get { return m_BalLim_CopyTotal; }
			set { m_BalLim_CopyTotal = value; }
		}

		/// <summary>
		/// Full-color copies restriction property
		/// </summary>
		public balanceLimits BalLim_CopyFullColor
		{
			get { return m_BalLim_CopyFullColor; }
			set { m_BalLim_CopyFullColor = value; }
		}

		/// <summary>
		/// Black and white copy restriction properties
		/// </summary>
		public balanceLimits BalLim_CopyMonoColor
		{
			get { return m_BalLim_CopyMonoColor; }
			set { m_BalLim_CopyMonoColor = value; }
		}
		/// <summary>
		/// Total print restriction property
		/// </summary>
		public balanceLimits BalLim_PrinterTotal
		{
			get { return m_BalLim_PrinterTotal; }
			set { m_BalLim_PrinterTotal = value; }
		}

		/// <summary>
		/// Full-color print restriction properties
		/// </summary>
		public balanceLimits BalLim_PrinterFullColor
		{
			get { return m_BalLim_PrinterFullColor; }
			set { m_BalLim_PrinterFullColor = value; }
		}

		/// <summary>
		/// Other quantity scan restriction property
		/// </summary>
		public balanceLimits BalLim_ScanOther
		{
			get { return m_BalLim_ScanOther; }
			set { m_BalLim_ScanOther = value; }
		}

		/// <summary>
		/// Total number of scans restriction property
		/// </summary>
		public balanceLimits BalLim_ScanTotal
		{
			get { return m_BalLim_ScanTotal; }
			set { m_BalLim_ScanTotal = value; }
		}

		/// <summary>
		/// Fax sending quantity restriction property
		/// </summary>
		public balanceLimits BalLim_FaxSend
		{
			get { return m_BalLim_FaxSend; }
			set { m_BalLim_FaxSend = value; }
		}
	}
}
