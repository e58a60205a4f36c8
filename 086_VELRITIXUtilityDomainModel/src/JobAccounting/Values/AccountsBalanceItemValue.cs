namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
	/// <summary>
	/// balance construction item information
	/// </summary>
	public class AccountsBalanceItemValue
	{
		/// <summary>
		/// Every field starts at -1 so a value that was never set can be told apart from a real
		/// zero count.
		/// </summary>
		private int m_Id = -1;
		private int m_BalItem_TotalPrint = -1;
		private int m_BalItem_TotalFullColorPrint = -1;
		private int m_BalItem_TotalMonoColorPrint = -1;
		private int m_BalItem_CopyTotal = -1;
		private int m_BalItem_CopyFullColor = -1;
		private int m_BalItem_CopyMonoColor = -1;
		private int m_BalItem_PrinterTotal = -1;
		/// <summary>
		/// Named PrinterColor here but PrinterFullColor in AccountsBalanceLimitValue; mapping code
		/// must pair them by hand.
		/// </summary>
		private int m_BalItem_PrinterColor = -1;
		private int m_BalItem_ScanTotal = -1;
		/// <summary>
		/// Declared before ScanTotal here, while the limit class declares ScanOther after
		/// PrinterFullColor; order differs between the two classes.
		/// </summary>
		private int m_BalItem_ScanOther = -1;
		private int m_BalItem_FaxSend = -1;

		/// <summary>
		/// AccountsBalanceItemValue constructor
		/// </summary>
		public AccountsBalanceItemValue()
		{
		}

		/// <summary>
		/// AccountsBalanceItemValue constructor
		/// </summary>
		/// <param name="index">ID</param>
		public AccountsBalanceItemValue(int index)
		{
			// Only the id is set; all counters stay at -1 until assigned.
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
		/// One printing quantity  property
		/// </summary>
		public int BalItem_TotalPrint
		{
			get { return m_BalItem_TotalPrint; }
			set { m_BalItem_TotalPrint = value; }
		}

		/// <summary>
		/// Full-color printing quantity property
		/// </summary>
		public int BalItem_TotalFullColorPrint
		{
			get { return m_BalItem_TotalFullColorPrint; }
			set { m_BalItem_TotalFullColorPrint = value; }
		}

		/// <summary>
		/// Black printing quantity property
		/// </summary>
		public int BalItem_TotalMonoColorPrint
		{
			get { return m_BalItem_TotalMonoColorPrint; }
			set { m_BalItem_TotalMonoColorPrint = value; }
		}

		/// <summary>
		/// Total number of copies property
		/// </summary>
		public int BalItem_CopyTotal
		{
			get { return m_BalItem_CopyTotal; }
			set { m_BalItem_CopyTotal = value; }
		}

		/// <summary>
		/// Number of full-color copies property
		/// </summary>
		public int BalItem_CopyFullColor
		{
			get { return m_BalItem_CopyFullColor; }
			set { m_BalItem_CopyFullColor = value; }
		}

		/// <summary>
		/// Number of black and white copies property
		/// </summary>
		public int BalItem_CopyMonoColor
		{
			get { return m_BalItem_CopyMonoColor; }
			set { m_BalItem_CopyMonoColor = value; }
		}

		/// <summary>
		/// Total number of print properties
		/// </summary>
		public int BalItem_PrinterTotal
		{
			get { return m_BalItem_PrinterTotal; }
			set { m_BalItem_PrinterTotal = value; }
		}

		/// <summary>
		/// Full-color print quantity property
		/// </summary>
		public int BalItem_PrinterColor
		{
			get { return m_BalItem_PrinterColor; }
			set { m_BalItem_PrinterColor = value; }
		}

		/// <summary>
		/// Total number of scanned properties
		/// </summary>
		public int BalItem_ScanTotal
		{
			get { return m_BalItem_ScanTotal; }
			set { m_BalItem_ScanTotal = value; }
		}

		/// <summary>
		/// Other quantity scan properties
		/// </summary>
		public int BalItem_ScanOther
		{
			get { return m_BalItem_ScanOther; }
			set { m_BalItem_ScanOther = value; }
		}

		/// <summary>
		/// Fax send count property
		/// </summary>
		public int BalItem_FaxSend
		{
			get { return m_BalItem_FaxSend; }
			set { m_BalItem_FaxSend = value; }
		}
	}
}
