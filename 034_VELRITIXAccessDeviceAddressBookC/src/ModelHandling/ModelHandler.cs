/*
 * Gives one shared ModelHandler whose constructor creates an AddressBookModelGroupHandler and runs
 * its Init, so the handler returned by GetAddressBookModelGroupHandler already has its document
 * loaded. If Init throws, _modelHandler stays null and the next GetModelHandler call tries again.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.AddressBookController.ModelHandling
{
    public class ModelHandler
    {

        static private ModelHandler _modelHandler;
        private AddressBookModelGroupHandler _addressBookModelGroupHandler;

        private Dictionary<string, string> cachedConfiguratedModelName;


        private ModelHandler()
        {
            InitHandlers();
        }


        /// <summary>
        /// getting ModelHandler instance
        /// </summary>
        /// <returns></returns>
        static public ModelHandler GetModelHandler()
        {
            return _modelHandler ?? (_modelHandler = new ModelHandler());
        }

        private void InitHandlers()
        {
            _addressBookModelGroupHandler = new AddressBookModelGroupHandler();
            _addressBookModelGroupHandler.Init();
        }

        public AddressBookModelGroupHandler GetAddressBookModelGroupHandler()
        {
            return _addressBookModelGroupHandler;
        }

    }
}
