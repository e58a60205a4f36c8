/*
 * Maps an uploaded XML settings document to a UI settings category by the local name of its root
 * element, ignoring its namespace. A null document raises ArgumentNullException, and a missing
 * root or an unknown name raises MsteBadRequest.
 */
using System;
using System.Xml.Linq;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Worker.DeviceSettings.Services.Mste.Exceptions;

namespace VELRITIX.Worker.DeviceSettings.Services.Mste.Validation
{
    public class MsteXmlValidator : IMsteXmlValidator
    {
        public DeviceSettingsUICategory Validate(XDocument file)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            XName rootTag = file.Root != null ? file.Root.Name : null;
            var categoryToValidate = rootTag != null ? GetCategoryBy(rootTag.LocalName) : null;

            if (!categoryToValidate.HasValue)
            {
                // The message shows the full name, with any namespace in braces, or nothing after
                // the colon when there is no root.
                throw new MsteBadRequest(string.Format("Invalid xml root tag: {0}", rootTag));
            }

            return categoryToValidate.Value;
        }

        /// <summary>
        /// Exact, case-sensitive match, so only these three names are accepted and any other
        /// version suffix is rejected.
        /// </summary>
        static DeviceSettingsUICategory? GetCategoryBy(string rootTag)
        {
            switch (rootTag)
            {
                case "DeviceDefaultSettings_v5_2":
                    return DeviceSettingsUICategory.DeviceSettings;

                case "DeviceNetworkSettings_v5_2":
                    return DeviceSettingsUICategory.NetworkSettings;

                case "DeviceSystemSettings_v5_2":
                    return DeviceSettingsUICategory.SystemSettings;

                default:
                    return null;
            }
        }
    }
}
