namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Firmware or package whose version a version information entry carries.
    /// </summary>
    public enum VersionInformationType
    {
        ColorFirmware1,
        ColorFirmware2,
        DPFirmware,
        ECMFirmware,
        EngineFirmware,
        EpackageVersion,
        FN3000InnerUnitFirmware,
        FN3000MiddleUnitFirmware,
        FaxBoardFirmware,
        FaxFirmwarePort1,
        FaxFirmwarePort2,
        Feeder500ExFirmware,
        FinisherFirmware,
        FinisherMainframeFirmware,
        HighVoltageFirmware,
        MailboxFirmware,
        MainCTLFirmware,
        MotorFirmware,
        NICFirmware,
        OCRFirmware,
        OptionalLanguagesFirmware,
        PF2AFirmware,
        PF5AFirmware,
        PF6AFirmware,
        PanelDictionaryFirmware,
        PanelFirmware,
        PanelOptionalLanguageFirmware,
        PaperFeedingUnit3000,
        PaperFeedingUnit500,
        ScannerFirmware,
        SleepBoardFirmware,
        WebBrowserFirmware
    }
}
