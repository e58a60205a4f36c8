/*
 * Keeps one shared registry, created on the first GetInstance call, whose constructor builds and
 * loads a model catalog and a settings provider. Every later caller receives those same two loaded
 * instances through the two getters.
 */
namespace AuthSettings
{
    /// <summary>
    /// Handling data about models.
    /// </summary>
    internal class ModelRegistry
    {
        #region Singleton

        private static ModelRegistry _instance;


        private ModelRegistry()
        {
            InitializeComponent();
        }

        public static ModelRegistry GetInstance()
        {
            if (_instance == null) { _instance = new ModelRegistry(); }

            return _instance;
        }

        #endregion


        // access to the model group settings
        private PacModelCatalog _modelsGroups;
        private AuthSettingsProvider _basicModels;


        /// <summary>
        /// The catalog is loaded before the settings provider, and both loads happen before
        /// GetInstance returns the first registry.
        /// </summary>
        private void InitializeComponent()
        {
            _modelsGroups = new PacModelCatalog();
            _modelsGroups.Init();

            _basicModels = new AuthSettingsProvider();
            _basicModels.Init();
        }


        public PacModelCatalog GetModelCatalog()
        {
            return _modelsGroups;
        }

        public AuthSettingsProvider GetSettingsCatalog()
        {
            return _basicModels;
        }
    }
}
