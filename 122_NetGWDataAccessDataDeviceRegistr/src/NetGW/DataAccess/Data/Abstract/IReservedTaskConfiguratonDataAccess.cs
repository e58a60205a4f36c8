namespace NetGW.DataAccess.Data.Abstract
{
    /// <summary>
    /// Configuration of the reserved task synchronisation. No caller uses a member of it yet.
    /// </summary>
    public interface IReservedTaskConfiguratonDataAccess
    {
    }
}
