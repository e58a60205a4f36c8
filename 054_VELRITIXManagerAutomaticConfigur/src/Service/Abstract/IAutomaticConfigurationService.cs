using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.AspNetCore.Http;

namespace VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;

/// <summary>
/// Serves to create and load automatic configuration files and run the process of applying configuration
/// to selected devices.
/// </summary>
public interface IAutomaticConfigurationService
{
    /// <summary>
    /// Validates checksum
    /// </summary>
    /// <param name="package"></param>
    /// <param name="password"></param>
    /// <returns></returns>
    public bool ValidateChecksum(IFormFile package, string password);
    /// <summary>
    /// Returns a task id, and GetAddressbookResult then reads the loaded address book for that id.
    /// </summary>
    Task<int> LoadAddressBookFromDevice(string deviceId);
    /// <summary>
    /// Get address book template from task id.
    /// </summary>
    Task<AddressBook> GetAddressbookResult(int taskId);

    /// <summary>
    /// Get device settings from device with online connection.
    /// </summary>
    Task<DeviceSettingsSectionsValues> LoadDeviceSettingsFromDevice(string deviceId);

    /// <summary>
    /// Loads and parses provided file.
    /// </summary>
    AutomaticConfigurationTemplate LoadFromFile(IFormFile package, string[] deviceIds, string password);

    /// <summary>
    /// Parses the configuration model to XML configuration file.
    /// </summary>
    MemoryStream SaveToFile(AutomaticConfigurationTemplate model, string[] deviceIds, int? taskId);

    /// <summary>
    /// Applies all selected configurations to all selected devices.
    /// </summary>
    Task<int> ApplyConfigurationToDevices(int? taskId, AutomaticConfigurationTemplate completeConfigurationModel, string loggedUser);

    /// <summary>
    /// Uploads automatic configuration package file and validates a connection to all devices.
    /// </summary>
    Task<string> UploadFile(IFormFile package, IEnumerable<string> deviceIds);

    /// <summary>
    /// Returns an int, which follows the other methods that schedule work and return a task id.
    /// </summary>
    Task<int> UploadData(IFormFile data);

    /// <summary>
    /// Returns an int, the same pattern as UploadData, for an uploaded HyPAS file.
    /// </summary>
    Task<int> UploadHypas(IFormFile file);

    /// <summary>
    /// Starts the preparation process for the configuration task.
    /// </summary>
    Task<AutomaticConfigurationTemplate> EditConfigurationTask(int taskId);
}
