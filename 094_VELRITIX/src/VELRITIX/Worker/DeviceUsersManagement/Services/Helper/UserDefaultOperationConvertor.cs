/*
 * Translates a user's default-screen value between the UI and the device. The UI's combined
 * "Favorites/Application" screen, with its Favorites-or-Application sub-choice, is stored on the
 * device as either "Program" or "Application". ToUiModel performs the reverse mapping for the
 * sub-choice.
 */
using VELRITIX.AccessDevice.UserController.ModelHandling;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.Helper
{
    internal static class UserDefaultOperationConvertor
    {
        private const string ConstProgram = "Program";
        public const string ConstApplication = "Application Extend";
        private const string ConstFavorites = "Favorites";
        private const string ConstFavoritesApplication = "Favorites/Application";
        private const string ConstDefaultFavApplication = "Application";


        /// <summary>
        /// The combined screen is only split when the device model describes the
        /// favorites/application operation. Otherwise, and for every other screen, the UI value
        /// passes through unchanged.
        /// </summary>
        internal static string ToDeviceModel(string defaultScreen, string defaultScreenForFavoritesApplication, FieldDescription userFavApplDefaultOperation)
        {
            if (userFavApplDefaultOperation != null && defaultScreen == ConstFavoritesApplication)
            {
                // For example, "Favorites/Application" with sub-choice "Favorites" gives
                // "Program". Any other sub-choice, null included, gives "Application".
                if (defaultScreenForFavoritesApplication == UserDefaultOperationConvertor.ConstFavorites)
                {
                    return ConstProgram;
                }
                else
                {
                    return ConstDefaultFavApplication;
                }
            }
            return defaultScreen;
        }

        /// <summary>
        /// Reverses the sub-choice mapping: "Program" gives "Favorites", the two application values
        /// map to themselves, and anything else gives null.
        /// </summary>
        internal static string ToUiModel(string defaultOperation)
        {
            switch (defaultOperation)
            {
                case ConstProgram:
                    return ConstFavorites;
                case ConstApplication:
                    return ConstApplication;
                case ConstDefaultFavApplication:
                    return ConstDefaultFavApplication;
            }
            return null;
        }

    }
}
