namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Represents a set of methods to work with Msteam data.
    /// </summary>
    public interface IMsteDataAccess
    {
        /// <summary>
        /// Increases Msteam download count.
        /// </summary>
        void IncreaseCount();

        /// <summary>
        /// Gets Msteam download count.
        /// </summary>
        /// <returns>The number of downloaded Msteam.</returns>
        int GetDownloadCount();
    }
}
