/*
 * Keeps one shared ModelHandler, created on the first GetInstance call. Its constructor loads the
 * user model document first and then reads the name-to-OID map from its own XML file. Later
 * callers get the same loader and the same map without any reload. If the constructor throws, for
 * example because a file is missing, instance stays null and the next call tries again.
 */
using System.Collections.Generic;

namespace UserControllerInternal
{
    internal class ModelHandler
    {
        static private ModelHandler instance = null;
        private UserModelLoader modelLoader = null;
        private Dictionary<string, string> oidDictionary = null;

        private ModelHandler()
        {
            InitUserModelLoader();
            InitUserOidReader();
        }

        static public ModelHandler GetInstance()
        {
            if (instance == null)
            {
                instance = new ModelHandler();
            }
            return instance;
        }

        private void InitUserModelLoader()
        {
            this.modelLoader = new UserModelLoader();
            modelLoader.LoadDocument();
        }

        private void InitUserOidReader()
        {
            OidConfigReader reader = new OidConfigReader();
            reader.LoadDocument();
            // This is null when the file has no /user-snmp-oid root element, and GetOidMap then
            // hands out null.
            this.oidDictionary = reader.ReadOidMap();
        }

        public UserModelLoader GetSettings()
        {
            return this.modelLoader;
        }

        public Dictionary<string, string> GetOidMap()
        {
            return this.oidDictionary;
        }
    }
}
