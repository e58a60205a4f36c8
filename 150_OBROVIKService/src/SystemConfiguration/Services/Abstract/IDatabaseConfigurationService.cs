using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Service.SystemConfiguration.Services.Abstract
{
    /// <summary>
    /// The database the program uses, as the program's settings file names it.
    /// </summary>
    public interface IDatabaseConfigurationService
    {
        /// <summary>
        /// The settings of the file, with the password only when <paramref name="withPassword"/>
        /// is true.
        /// </summary>
        DatabaseSettings GetConfiguration(bool withPassword);

        /// <summary>
        /// Writes the settings to the file; the program uses them from its next start on.
        /// </summary>
        void SetConfiguration(DatabaseSettings settings);

        /// <summary>
        /// Whether the database server of the settings answers.
        /// </summary>
        Task<ConnectionTestResult> TestConnection(DatabaseSettings settings);
    }
}
