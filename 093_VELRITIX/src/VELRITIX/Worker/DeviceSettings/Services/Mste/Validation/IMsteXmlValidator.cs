using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using System.Xml.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.Mste.Validation
{
    /// <summary>
    /// Validator for mstewiz-file
    /// </summary>
    public interface IMsteXmlValidator
    {
        /// <summary>
        /// Validates the specified file.
        /// </summary>
        /// <param name="file">The file.</param>
        DeviceSettingsUICategory Validate(XDocument file);
    }
}
