/*
 * Keeps one lazily created instance holding the SNMP name-to-OID map read through UserMibHandler.
 * The map is built once in the private constructor, so later GetModelHandler calls reuse it
 * without rereading the file.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.TcpSendDataController.ModelHandling
{
    internal sealed class ModelHandler
    {
        #region Member variables

        /// <summary>
        /// SNMP-OID mapping data
        /// </summary>
        Dictionary<string, string> _mibDictionary;
        #endregion
        #region Singleton implementation
        private static ModelHandler _singleton;

        #endregion

        #region Constructor & GetInstance method
        private ModelHandler()
        {
            LoadUserMibs();
        }

        public static ModelHandler GetModelHandler()
        {
            if (_singleton == null)
            {
                _singleton = new ModelHandler();
            }
            return _singleton;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Init must come before GetOids, because GetOids reads the document that Init loads; a
        /// missing file surfaces from GetModelHandler as FileNotFoundException.
        /// </summary>
        private void LoadUserMibs() {
            UserMibHandler userMibHandler = new UserMibHandler();
            userMibHandler.Init();
            this._mibDictionary = userMibHandler.GetOids();
        }
        #endregion

        #region Accessors
        public Dictionary<string, string> MibDictionary
        {
            get { return _mibDictionary; }
        }
        #endregion
    }
}
