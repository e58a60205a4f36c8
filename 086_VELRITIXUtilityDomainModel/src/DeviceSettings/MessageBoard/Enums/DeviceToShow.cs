namespace VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard.Enums
{
    /// <summary>
    /// PanelAndWebServer equals Panel plus WebServer (1 + 2 = 3), but the enum has no [Flags], so
    /// the combination is its own member.
    /// </summary>
    public enum DeviceToShow
    {
        Hide = 0,

        Panel = 1,

        WebServer = 2,

        PanelAndWebServer = 3,
        // Members the callers use.
        AllOptions = 4,
        CopyAndScanAndStandardFax = 5,
        // 093's message board converters' names for the targets above.
        OperationPanel = Panel,
        PanelWebServer = PanelAndWebServer,
        Address = 8,
        // Members the first-commit tests name.
        All = 9
    }
}
