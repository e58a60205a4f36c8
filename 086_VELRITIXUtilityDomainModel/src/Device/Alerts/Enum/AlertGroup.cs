/*
 * Numbers the alert groups 1, 3 to 18 and 30 to 45; the values 2 and 19 to 29 have no member. The
 * block from 30 mixes implicit members with explicit ones: FinSupply through FinAttribute count 31
 * to 33, and the explicit values 34 to 45 are set to continue that count.
 */
namespace VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

public enum AlertGroup
{
    #region Generic Group
    Other = 1,
    #endregion /** Generic Group */

    #region Host Resources Group
    HostResourcesMIBStorageTable = 3,
    HostResourcesMIBDeviceTable,
    #endregion /** Host Resources Group */

    #region General Printer Group
    GeneralPrinter = 5,
    #endregion /** General Printer Group */

    #region Cover Group
    Cover = 6,
    #endregion /** Cover Group */

    #region Localization Group
    Localization = 7,
    #endregion /** Localization Group */

    #region Input Group
    Input = 8,
    #endregion /** Input Group */

    #region Output Group
    Output = 9,
    #endregion /** Output Group */

    #region Marker Group
    Marker = 10,
    /// <summary>
    /// MarkerSupplies and MarkerColorant follow Marker as 11 and 12, which is why MediaPath is set
    /// to 13.
    /// </summary>
    MarkerSupplies,
    MarkerColorant,
    #endregion /** Marker Group */

    #region Media Path Group
    MediaPath = 13,
    #endregion /** Media Path Group */

    #region Channel Group
    Channel = 14,
    #endregion /** Channel Group */

    #region Interpreter Group
    Interpreter = 15,
    #endregion /** Interpreter Group */

    #region Console Display Buffer Group
    ConsoleDisplayBuffer = 16,
    #endregion /** Console Display Buffer Group */

    #region Console LEDs Group
    ConsoleLights = 17,
    #endregion /** Console LEDs Group */

    #region Trap Group
    Alert = 18,
    #endregion /** Trap Group */

    #region RICOH_INTERNAL_MIB_2
    #region Finisher MIB Value
    FinDevice = 30,
    FinSupply,
    #endregion Finisher MIB Value
    #region Media-Input MIB Value
    FinSupplyMediaInput,
    #endregion Media-Input MIB Value
    #region Attribute Value
    /// <summary>
    /// FinAttribute counts to 33, so AlertTrainingMode continues the run at 34 with no gap.
    /// </summary>
    FinAttribute,
    // Members the callers use.
    AlertTrainingMode = 34,
    DeviceHw = 35,
    MarkingEngineA = 36,
    Punch = 37,
    Section11 = 38,
    Section5 = 39,
    Section6 = 40,
    Section8 = 41,
    Section9 = 42,
    TonerStatus = 43,
    TrayCassette = 44,
    // Members the first-commit tests name.
    ERA_Sensor_Status = 45
    #endregion Attribute Value
    #endregion RICOH_INTERNAL_MIB_2
}
