/*
 * Translates field names between the application view and the device view for favorites entries.
 */
using VELRITIX.AccessDevice.UserController.ModelHandling;

namespace AuthenticationSettings
{
    internal static class SettingNameMap
    {
        private const string Program = "Program";
        private const string Favorites = "Favorites";
        private const string FavoritesApplication = "Favorites/Application";

        // public property names
        public const string ApplicationExtendName = "Application Extend";
        // device property names
        private const string Application = "Application";

        /// <summary>
        /// The name changes only when there is a field description and the key is
        /// "Favorites/Application": device key "Favorites" gives "Program", and any other device
        /// key gives "Application". All other cases return applicationKey unchanged.
        /// </summary>
        internal static string MapFieldName(string applicationKey, string originalDeviceKey, FieldDescription fieldDescription)
        {
            if (fieldDescription != null)
            {
                if (applicationKey == FavoritesApplication)
                {
                    if (originalDeviceKey == Favorites)
                    {
                        return Program;
                    }
                    return Application;
                }
            }
            return applicationKey;
        }

        /// <summary>
        /// Maps "Program" back to "Favorites", keeps "Application Extend" and "Application" as they
        /// are, and returns null for any other name.
        /// </summary>
        internal static string MapLegacyName(string name)
        {
            switch (name)
            {
                case Program:
                    return Favorites;
                case ApplicationExtendName:
                    return ApplicationExtendName; 
                case Application:
                    return Application;
                default:
                    return null;
            }
        }
    }
}
