/*
 * Lazily builds a single shared instance whose constructor creates and initializes the
 * DocBoxModelGroupHandler, so the XML file is loaded on the first GetModelHandler call.
 */
namespace VELRITIX.AccessDevice.DocumentBoxController.ModelHandling
{
    public class ModelHandler
    {
        private ModelHandler()
        {

            Initialize();
        }

        public static ModelHandler GetModelHandler()
        {
            // If construction throws, for example on a missing file, modelHandler stays null and
            // the next call tries again.
            return modelHandler ?? (modelHandler = new ModelHandler());
        }

        public DocBoxModelGroupHandler DocBoxGroupModelHandler
        {
            get { return docBoxGroupModelHandler; }
        }

        private void Initialize()
        {
            docBoxGroupModelHandler = new DocBoxModelGroupHandler();
            docBoxGroupModelHandler.Init();
        }

        // instance variable
        private static ModelHandler modelHandler = null;

        DocBoxModelGroupHandler docBoxGroupModelHandler;
    }
}
