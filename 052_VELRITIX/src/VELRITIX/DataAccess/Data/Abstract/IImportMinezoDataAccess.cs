using VELRITIX.Utility.DomainModel.ImportMinezo;

namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Represents a set of methods to work with IMPORT_MINEZO_FILE_RULE table
    /// </summary>
    public interface IImportMinezoDataAccess
    {
        /// <summary>
        /// Import IP Address
        /// </summary>
        /// <param name="result">Device specification</param>
        /// <returns>Returns <see cref="ImportResult">ImportResult</see> with parameters</returns>
        ImportResult Import(ParseInfo result);
    }
}
