/*
 * Keeps one static ModelHandler that, on first use, loads the account model XML and an OID map and
 * then hands both out.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.AccountController.Exceptions;

namespace VELRITIX.AccessDevice.AccountController.ModelHandling
{
    public class ModelHandler
    {
        static ModelHandler modelHandler;

        AccountModelGroupHandler accountModelGroupHandler;
        Dictionary<string, string> MIBdictionary;

        private ModelHandler()
        {
            InitAccountModelGroupHandler();
            InitMIBdictionary();
        }

        /// <summary>
        /// Creates the instance on the first call. If a loader throws inside the constructor the
        /// field stays null, so the next call tries again.
        /// </summary>
        public static ModelHandler GetModelHandler()
        {
            if (modelHandler == null)
            {
                modelHandler = new ModelHandler();
            }
            return modelHandler;
        }

        private void InitAccountModelGroupHandler()
        {
            accountModelGroupHandler = new AccountModelGroupHandler();
            accountModelGroupHandler.Init();
        }

        private void InitMIBdictionary()
        {
            // LoadOidMap is called after Init on the loader, and the map it returns is stored as
            // it is.
            global::AccountControllerLegacy.AccountSnmpOidLoader mib = new global::AccountControllerLegacy.AccountSnmpOidLoader();
            mib.Init();
            MIBdictionary = mib.LoadOidMap();
        }

        public AccountModelGroupHandler GetAccountModelGroupHandler()
        {
            return accountModelGroupHandler;
        }

        public Dictionary<string, string> GetMibDictionary()
        {
            return MIBdictionary;
        }

        /// <summary>
        /// Returns the same handler as GetAccountModelGroupHandler.
        /// </summary>
        public AccountModelGroupHandler AccountGroupModelHandler
        {
            get { return accountModelGroupHandler; }
        }

    }
}
