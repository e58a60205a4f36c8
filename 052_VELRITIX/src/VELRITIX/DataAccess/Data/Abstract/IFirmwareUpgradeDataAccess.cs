using VELRITIX.Utility.DomainModel.FirmwareUpgrade;

namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Represents the interface to interact with the database of the firmware package extraction flow during Firmware Upgrade
    /// </summary>
    public interface IFirmwareUpgradeDataAccess
    {
        /// <summary>
        /// Gets the DeviceMonitor server agent using packageId column
        /// </summary>
        /// <param name="packageId">The firmware package ID</param>
        /// <returns>A server agent info object</returns>
        StartServerAgentInfo GetStartServerAgentInfo(string packageId);

        /// <summary>
        /// Inserts or updates the corresponding flag of the firmware package
        /// </summary>
        /// <param name="packageId">The firmware package ID</param>
        /// <param name="isExtracted">Boolean to indication the package extraction status</param>
        /// <returns>Returns true if the flag was updated, false otherwise</returns>
        bool InsertOrUpdateExtractFirmwarePackageFlag(string packageId, bool isExtracted);

        /// <summary>
        /// Updates a server agent in the database using the agent's packageId
        /// </summary>
        /// <param name="packageId">The firmware package ID</param>
        /// <param name="agentInfo">The DeviceMonitor server agent to update</param>
        /// <returns>Returns true if updated successfully, false otherwise</returns>
        bool UpdateServerAgentInfo(string packageId, ServerAgentInfo agentInfo);

        /// <summary>
        /// Inserts a package id in the database as a unique firmware upgrade identifier
        /// </summary>
        /// <param name="packageId">The firmware package ID to insert</param>
        /// <returns>Returns true if inserted successfully, false otherwise</returns>
        bool InsertPackageId(string packageId);

        /// <summary>
        /// Removes the corresponding package information from the Rule manager and Server agents table
        /// </summary>
        /// <param name="packagePath">Firmware package</param>
        void RemovePackageInformation(string packagePath);
    }
}
