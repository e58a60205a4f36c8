/*
 * Holds settings route segment constants; the save-file route spans three path segments.
 */
namespace NetGW.Utility.Communication.Routes
{
    public class SettingsRoute
    {
        public const string MainRoute = "settings";
        public const string UserSettings = "user";
        public const string ConnectionMode = "connection-mode";
        public const string RegistrationSettingSaveFile = "registration-settings/file/save";
    }
}
