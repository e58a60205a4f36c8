/*
 * Holds one process-wide pair of model handlers, created and loaded together on the first call to
 * GetModelHandler.
 */
namespace VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling {
  class ModelHandler {

    private ModelHandler() {
      LoadModelsData();
    }

    public static ModelHandler GetModelHandler() {
      return _instance ?? (_instance = new ModelHandler());
    }

    /// <summary>
    /// Both Init calls run inside the constructor. A missing configuration file therefore surfaces
    /// as an exception from GetModelHandler and leaves _instance unset, so the next call tries
    /// again.
    /// </summary>
    private void LoadModelsData() {
      _pacGroupModelHandler = new PACModelGroupHandler();
      _pacGroupModelHandler.Init();
      _securityModelGroupHandler = new SecurityModelGroupHandler();
      _securityModelGroupHandler.Init();
    }

    public PACModelGroupHandler GetPACModelGroupHandler() {
      return _pacGroupModelHandler;
    }

    public SecurityModelGroupHandler GetSecurityModelGroupHandler() {
      return _securityModelGroupHandler;
    }

    static ModelHandler _instance = null;
    PACModelGroupHandler _pacGroupModelHandler;
    SecurityModelGroupHandler _securityModelGroupHandler;
  }
}
