/*
 * Lists the editions of the application as an enum whose members take implicit consecutive values,
 * starting at zero.
 */
namespace OBROVIK.Utility.DomainModel.FeatureSupport
{
    /// <summary>
    /// Editions of the application; each one enables its own set of features.
    /// </summary>
    public enum FeatureSet
    {
        /// <summary>
        /// Universal is 0 and each member after it counts up by one, so Production is 38; inserting
        /// or reordering members shifts the number of every later member.
        /// </summary>
        Universal,
        Gateway,
        Standard,
        NetAgent,
        All,
        SNMPOnly,
        JalrovikDiscoveryAndMonitoring,
        SdkSupported,
        Lto,
        NetDiscover,
        Backup,
        AZURE,
        Generation3,
        Generation4,
        AlertActions,
        LocalDeviceAgent_Usb,
        Common,
        G,
        HmiPlus,
        Mn,
        Stub,
        Core,
        Marlin,
        DESIGN_JET,
        Abe2,
        VELVIREL,
        UsbHost,
        KonicaMono,
        Premium,
        VELRITIX,
        ReadSupport,
        WriteSupport,
        RS,
        AAE,
        Kcs1_1,
        Perioperative,
        ObrovikDevice,
        Professional,
        Production,
        // Members the callers use.
        ErrorNotificationEnhancementMK2
    }
}
