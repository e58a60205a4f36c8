namespace VELRITIX.Worker.DeviceSettings
{
    /// <summary>
    /// Device setting ids the settings worker handles specially. Each name ends in its id, so
    /// the numbers are those endings.
    /// </summary>
    public enum DeviceSettingID
    {
        GBTLDAUTHSETP201 = 201,
        GKICAVAILABLEPCSCSETTING208 = 208,
        GPOTHERSETTINGAVAIABLESTATUS2010 = 2010,
        GBTLPCOTHERSETTING2031 = 2031,
        GKMAWAREMAILLDAPCERTVALIDATION2034 = 2034,
        GKMAUTOLOGINSETTING2050 = 2050,
        GBKICCOMMONAUTHCOMMUNICATIONSET2051 = 2051,
        GKMWSERVICELOGINSETTING2052 = 2052,
        GEEXTERNALADDRSEARCHSTATUS10321 = 10321,
        GBEADDRBOOKINDIVIDUAL10420 = 10420,
        GBEADDRBOOKTRANSMISSIONSERVER10442 = 10442,
        GPWEEKLYTIMERSETTING30000 = 30000,
    }
}
