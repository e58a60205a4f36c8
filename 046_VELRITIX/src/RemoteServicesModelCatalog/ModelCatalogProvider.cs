namespace RemoteServicesModelCatalog
{
    /// <summary>
    /// ModelCatalogProvider
    /// </summary>
    internal class ModelCatalogProvider
    {
        /// <summary>
        /// One shared instance; the lazy creation below has no locking, so two threads can each
        /// build one.
        /// </summary>
        private static ModelCatalogProvider instance;
        private ModelCatalog modelCatalog;

        /// <summary>
        /// Initialize
        /// </summary>
        private ModelCatalogProvider()
        {
            // Loading happens in the constructor, so the first GetInstance call pays for reading
            // the file.
            Initialize();
        }

        /// <summary>
        /// Create an instance
        /// </summary>
        /// <returns></returns>
        internal static ModelCatalogProvider GetInstance()
        {
            if (instance == null)
            {
                // If the load fails here, the instance is still kept and is not rebuilt on later
                // calls.
                instance = new ModelCatalogProvider();
            }
            return instance;
        }

        /// <summary>
        /// Initialize the model catalog
        /// </summary>
        internal void Initialize()
        {
            // A new catalog replaces the old one and drops its cache; the result of LoadDocument
            // is ignored.
            modelCatalog = new ModelCatalog();
            modelCatalog.LoadDocument();
        }

        /// <summary>
        /// Gets the model catalog
        /// </summary>
        /// <returns></returns>
        internal ModelCatalog GetCatalog()
        {
            return modelCatalog;
        }
    }
}
