namespace NetGW.DataAccess.Data.Abstract
{
    /// <summary>
    /// Data of the cloud integration services. No caller uses a member of it yet.
    /// </summary>
    public interface IVelvirelIntegrationDataAccess
    {
    }
}
