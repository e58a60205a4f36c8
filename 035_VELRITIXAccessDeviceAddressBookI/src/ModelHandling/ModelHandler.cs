/*
 * Lazily creates one shared ModelHandler whose constructor builds and initializes a single
 * AddressBookIndividualModelGroupHandler. Callers either take that handler directly or use
 * IsDepartmentalAddressBookSupported to ask it whether a model name is recognized.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.AddressBookController.Common;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Common;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling
{
    public class ModelHandler
    {
        private static ModelHandler modelHandler;
        private AddressBookIndividualModelGroupHandler groupHandlerInstance;
        private Dictionary<string, string> nameToFileNameMappings;

        private ModelHandler()
        {
            Init();
        }

        /// <summary>
        /// The first call constructs the instance and so runs Init; every later call returns that
        /// same object.
        /// </summary>
        public static ModelHandler GetModelHandler()
        {
            if (modelHandler == null)
            {
                modelHandler = new ModelHandler();
            }
            return modelHandler;
        }

        private void Init()
        {
            groupHandlerInstance = new AddressBookIndividualModelGroupHandler();
            // Init runs on the group handler inside the constructor, so it has already run before
            // any caller can obtain the handler.
            groupHandlerInstance.Init();
        }

       public AddressBookIndividualModelGroupHandler GetAddressBookIndividualModelGroupHandler()
        {
            return groupHandlerInstance;
        }
        public bool IsDepartmentalAddressBookSupported(string modelName)
        {
            // Null, empty or whitespace-only names return false without consulting the group
            // handler; any other name, such as " ABC ", is trimmed to "ABC" before CheckModel sees
            // it.
            if (string.IsNullOrWhiteSpace(modelName))
            {
                return false;
            }
            return groupHandlerInstance.CheckModel(modelName.Trim());
        }
    }
}
