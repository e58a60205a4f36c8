namespace VELRITIX.Utility.DomainModel.SystemConfiguration.Enums
{
	/// <summary>
	/// The AmountItemsPerPage type, the value is the number of items per page.
	/// </summary>
	public enum AmountItemsPerPage
	{
		/// <summary>
		///  item per page = 15;
		/// </summary>
		ItemsPerPage_15 = 15,
		/// <summary>
		/// item per page = 25;
		/// </summary>
		ItemsPerPage_25 = 25, 
		/// <summary>
		/// item per page = 50;
		/// </summary>
		ItemsPerPage_50 = 50, 
		/// <summary>
		/// item per page = 100;
		/// </summary>
		ItemsPerPage_100 = 100,
		// Members the callers use.
		All = 101 
	}
}
