namespace VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard.Enums
{
    /// <summary>
    /// HomeAndLogin is a separate value, 2, not Home plus Login (0 + 1 = 1). Do not combine the
    /// members with bitwise OR.
    /// </summary>
    public enum PlaceToShow
    {
        Home = 0,

        Login = 1,

        HomeAndLogin = 2,
        // Members the callers use.
        AnalyzeManage = 3,
        Both = 4,
        // 093's message board converters' names for the places above.
        HomeScreen = Home,
        LoginScreen = Login,
        LoginScreenAndHomeScreen = HomeAndLogin,
        Header = 8,
        // Members the first-commit tests name.
        LocalUiAndEmbeddedWebServer = 9
    }
}
