namespace VELRITIX.AccessDevice.RemoteServicesSettingsController.ModelHandling
{
    internal class ModelHandler
    {
        private static ModelHandler _instance = null;
        private RemoteServicesModelGroupHandler _remoteServicesModelGroupHandler;

        /// <summary>
        /// Loads model data and sets model handlers.
        /// </summary>
        private ModelHandler()
        {
            // Loading happens in the constructor, so the first GetModelHandler call pays for
            // reading and parsing the embedded XML.
            LoadModelsData();
        }

        /// <summary>
        /// Returns ModelHandler object
        /// </summary>
        /// <returns>ModelHandler object</returns>
        internal static ModelHandler GetModelHandler()
        {
            // Created on first call and kept for the process. The check and assignment are not
            // synchronized, so concurrent first calls can each construct an instance and load the
            // catalogue.
            return _instance ?? (_instance = new ModelHandler());
        }

        /// <summary>
        /// Creates and initializes the remote services model group handler.
        /// </summary>
        internal void LoadModelsData()
        {
            _remoteServicesModelGroupHandler = new RemoteServicesModelGroupHandler();
            // The result of Init is ignored; if the resource is missing, the handler still exists
            // with no document and later lookups throw HandlerNotInitedException.
            _remoteServicesModelGroupHandler.Init();
        }

        /// <summary>
        /// Gets RemoteServicesModelGroupHandler object
        /// </summary>
        /// <returns>RemoteServicesModelGroupHandler object</returns>
        internal RemoteServicesModelGroupHandler GetRemoteServicesModelGroupHandler()
        {
            return _remoteServicesModelGroupHandler;
        }
    }
}
