namespace VELRITIX.AccessDevice.HyPASController.ModelHandling;

/// <summary>
///     Singleton of ModelHandler Class.
///     Model Handler will handle all model (printer) related information
///     process in controller
/// </summary>
internal sealed class ModelHandler
{
    /// <summary>
    ///     Singleton instance
    /// </summary>
    private static ModelHandler _singleton;

    /// <summary>
    ///     For Mib Name / Mib Oid Mapping
    /// </summary>
    private Dictionary<string, string> _mibDictionary;

    /// <summary>
    ///     Private constructor
    /// </summary>
    private ModelHandler()
    {
        LoadUserMibs();
    }

    /// <summary>
    ///     Get Singleton instance.
    /// </summary>
    /// <returns>Singleton instance</returns>
    public static ModelHandler GetModelHandler()
    {
        // Lazy creation without locking; two threads calling this at once can each build an
        // instance and load the file twice.
        if (_singleton is null) _singleton = new ModelHandler();
        return _singleton;
    }

    private void LoadUserMibs()
    {
        // Init throws FileNotFoundException when the OID file is absent, so that failure surfaces
        // from GetModelHandler.
        var mibHandler = new UserMibHandler();
        mibHandler.Init();
        _mibDictionary = mibHandler.GetOids();
    }

    /// <summary>
    /// Null when the file has no snmp-oid element.
    /// </summary>
    public Dictionary<string, string> MibDictionary => _mibDictionary;
}
