using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.ImportMinezo.Query
{
    /// <summary>
    /// Supplies the provider-specific ImportMinezo SQL text.
    /// </summary>
    internal interface IQueryProvider : IQueryProviderType
	{
        //This is the SQL query string used to insert the device info into database 
        string InsertDeviceInfo { get; }
    }

}
