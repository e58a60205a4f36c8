namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    /// <summary>
    /// Steps of the device restart sequence of an automatic configuration: whether the restart
    /// comes first or last, and after which kind of settings it is done.
    /// </summary>
    public enum DeviceRestartType
    {
        RESTART_AS_FIRST,
        RESTART_AS_LAST,
        RESTART_ADDRESSBOOK,
        RESTART_CLOUDACCESS,
        RESTART_DEVICESERVICES,
        RESTART_DEVICESETTING,
        RESTART_HIDDENINFO,
        RESTART_MEDIACATALOG,
        RESTART_REMOTEURLS,
    }
}
