/*
 * Keeps one lazily created instance that owns a MediaCatalogModelGroupHandler initialised during
 * construction, so the model file is loaded once and the handler and its cache are shared.
 */
namespace VELRITIX.AccessDevice.MediaCatalog.ModelHandling
{
    public class ModelHandler
    {
        static ModelHandler _instance;

        MediaCatalogModelGroupHandler mediaCatalogModelGroupHandler;

        private ModelHandler()
        {
            this.initHandlers();
        }

        public static ModelHandler GetModelHandler()
        {
            if (_instance == null)
            {
                _instance = new ModelHandler();
            }
            return _instance;
        }

        private void initHandlers()
        {
            this.mediaCatalogModelGroupHandler = new MediaCatalogModelGroupHandler();
            // If Init throws, the constructor fails, _instance stays null and the next
            // GetModelHandler call tries again.
            this.mediaCatalogModelGroupHandler.Init();
        }

        public MediaCatalogModelGroupHandler GetMediaCatalogModelGroupHandler()
        {
            return this.mediaCatalogModelGroupHandler;
        }
    }
}
