/*
 * Lazily created single holder of two loaded configuration sources: the user model group handler
 * and the SNMP OID dictionary. The private constructor initializes both, so the first
 * GetModelHandler call reads both XML files and later calls reuse them. GetInstance, ModelSection
 * and the getters only hand back what was already loaded.
 */
#region

using VELRITIX.AccessDevice.DeviceController;

#endregion

namespace VELRITIX.AccessDevice.UserController.ModelHandling
{
    internal class ModelHandler
    {

        private static ModelHandler? theOnlyOneInstance;

        private UserModelGroupHandler? userGroupModelHandler;

        private Dictionary<string, string>? userMibDictionary;

        /// <summary>
        /// If either Init throws, for example on a missing file, the exception escapes
        /// GetModelHandler and theOnlyOneInstance stays null, so the next call tries again.
        /// </summary>
        private ModelHandler()
        {
            LoadModelsData();
            LoadUserMibs();
        }

        public static ModelHandler? GetModelHandler()
        {
            if (theOnlyOneInstance == null)
                theOnlyOneInstance = new ModelHandler();

            return theOnlyOneInstance;
        }

        private void LoadModelsData()
        {
            userGroupModelHandler = new UserModelGroupHandler();
            userGroupModelHandler.Init();
        }

        private void LoadUserMibs()
        {
            var mibHandler = new UserMibHandler();
            mibHandler.Init();
            userMibDictionary = mibHandler.GetOids();
        }

        /// <summary>The one model handler (the same as GetModelHandler).</summary>
        public static ModelHandler GetInstance() => GetModelHandler()!;

        /// <summary>The user models of the supported devices.</summary>
        public UserModelGroupHandler? ModelSection => userGroupModelHandler;

        public UserModelGroupHandler? GetUserModelGroupHandler()
        {
            return userGroupModelHandler;
        }

        public Dictionary<string, string>? GetMibDictionary()
        {
            return userMibDictionary;
        }
    }
}
