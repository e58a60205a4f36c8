namespace VELRITIX.Utility.DomainModel.Device
{
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents an extended DeviceFirmware class for VELRITIX.
    /// </summary>
    [DataContract(Name = "deviceFirmwareExtended")]
    public class DeviceFirmwareExtended : DeviceFirmware
    {
        #region Private Fields

        /// <summary>
        /// Indicates whether the SystemFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        private bool systemFirmwareSpecified;

        /// <summary>
        /// Indicates whether the ScannerFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        private bool scannerFirmwareSpecified;

        /// <summary>
        /// Whether FaxFirmwarePort1 is specified for a certain device firmware.
        /// </summary>
        private bool faxFirmwarePort1Specified;

        /// <summary>
        /// Whether FaxFirmwarePort2 is specified for a certain device firmware.
        /// </summary>
        private bool faxFirmwarePort2Specified;

        /// <summary>
        /// Whether PanelFirmware is specified for a certain device firmware.
        /// </summary>
        private bool panelFirmwareSpecified;

        /// <summary>
        /// Whether NicFirmware is specified for a certain device firmware.
        /// </summary>
        private bool nicFirmwareSpecified;

        /// <summary>
        /// Whether HyPasFirmware is specified for a certain device firmware.
        /// </summary>
        private bool hyPasFirmwareSpecified;

        /// <summary>
        /// Whether BrowserFirmware is specified for a certain device firmware.
        /// </summary>
        private bool browserFirmwareSpecified;

        /// <summary>
        /// Whether EngineFirmware is specified for a certain device firmware.
        /// </summary>
        private bool engineFirmwareSpecified;

        /// <summary>
        /// Whether CardReaderFirmware is specified for a certain device firmware.
        /// </summary>
        private bool cardReaderFirmwareSpecified;

        /// <summary>
        /// Whether CardReaderApp is specified for a certain device firmware.
        /// </summary>
        private bool cardReaderAppSpecified;

        /// <summary>
        /// Whether ColorFirmware1 is specified for a certain device firmware.
        /// </summary>
        private bool colorFirmware1Specified;

        /// <summary>
        /// Whether ColorFirmware2 is specified for a certain device firmware.
        /// </summary>
        private bool colorFirmware2Specified;

        /// <summary>
        /// Whether FaxSystemFirmware is specified for a certain device firmware.
        /// </summary>
        private bool faxSystemFirmwareSpecified;

        /// <summary>
        /// Whether MotorFirmware is specified for a certain device firmware.
        /// </summary>
        private bool motorFirmwareSpecified;

        /// <summary>
        /// Whether HighVoltFirmware is specified for a certain device firmware.
        /// </summary>
        private bool highVoltFirmwareSpecified;

        /// <summary>
        /// Whether Mailbox3000Firmware is specified for a certain device firmware.
        /// </summary>
        private bool mailbox3000FirmwareSpecified;

        /// <summary>
        /// Whether Finisher1000Firmware is specified for a certain device firmware.
        /// </summary>
        private bool finisher1000FirmwareSpecified;

        /// <summary>
        /// Whether Finisher3000MainframeFirmware is specified for a certain device firmware.
        /// </summary>
        private bool finisher3000MainframeFirmwareSpecified;

        /// <summary>
        /// Whether Feeder3000Firmware is specified for a certain device firmware.
        /// </summary>
        private bool feeder3000FirmwareSpecified;

        /// <summary>
        /// Whether SleepFirmware is specified for a certain device firmware.
        /// </summary>
        private bool sleepFirmwareSpecified;

        /// <summary>
        /// Whether PanelOptionalLanguageFirmware is specified for a certain device firmware.
        /// </summary>
        private bool panelOptionalLanguageFirmwareSpecified;

        /// <summary>
        /// Whether OptionalLanguagesFirmware is specified for a certain device firmware.
        /// </summary>
        private bool optionalLanguagesFirmwareSpecified;

        /// <summary>
        /// Whether PanelDictionaryFirmware is specified for a certain device firmware.
        /// </summary>
        private bool panelDictionaryFirmwareSpecified;

        /// <summary>
        /// Whether Feeder500Firmware is specified for a certain device firmware.
        /// </summary>
        private bool feeder500FirmwareSpecified;

        /// <summary>
        /// Whether Finisher3000MiddleFirmware is specified for a certain device firmware.
        /// </summary>
        private bool finisher3000MiddleFirmwareSpecified;

        /// <summary>
        /// Whether ColorTable1ForCopyFirmware is specified for a certain device firmware.
        /// </summary>
        private bool colorTable1ForCopyFirmwareSpecified;

        /// <summary>
        /// Whether ColorTable2ForCopyFirmware is specified for a certain device firmware.
        /// </summary>
        private bool colorTable2ForCopyFirmwareSpecified;

        /// <summary>
        /// Whether SolutionFirmware is specified for a certain device firmware.
        /// </summary>
        private bool solutionFirmwareSpecified;

        /// <summary>
        /// Whether DocumentProcessorFirmware is specified for a certain device firmware.
        /// </summary>
        private bool documentProcessorFirmwareSpecified;

        /// <summary>
        /// Whether DuplexDocumentProcessor is specified for a certain device firmware.
        /// </summary>
        private bool duplexDocumentProcessorSpecified;

        /// <summary>
        /// Whether Feeder500ExFirmware is specified for a certain device firmware.
        /// </summary>
        private bool feeder500ExFirmwareSpecified;

        /// <summary>
        /// Whether SubPanelFirmware is specified for a certain device firmware.
        /// </summary>
        private bool subPanelFirmwareSpecified;

        /// <summary>
        /// Whether OCRFirmware is specified for a certain device firmware.
        /// </summary>
        private bool oCRFirmwareSpecified;

        /// <summary>
        /// Whether ECMFirmware is specified for a certain device firmware.
        /// </summary>
        private bool eCMFirmwareSpecified;

        /// <summary>
        /// Whether Finisher300InnerFirmware is specified for a certain device firmware.
        /// </summary>
        private bool finisher300InnerFirmwareSpecified;

        /// <summary>
        /// Whether FeederCommonFirmware is specified for a certain device firmware.
        /// </summary>
        private bool feederCommonFirmwareSpecified;

        /// <summary>
        /// Whether Finisher10003000MainFirmware is specified for a certain device firmware.
        /// </summary>
        private bool finisher10003000MainFirmwareSpecified;

        /// <summary>
        /// Whether DocumentFinisherFirmware is specified for a certain device firmware.
        /// </summary>
        private bool documentFinisherFirmwareSpecified;

        /// <summary>
        /// Whether Finisher4000BookletFirmware is specified for a certain device firmware.
        /// </summary>
        private bool finisher4000BookletFirmwareSpecified;

        /// <summary>
        /// Whether OptionalCassette2Firmware is specified for a certain device firmware.
        /// </summary>
        private bool optionalCassette2FirmwareSpecified;

        /// <summary>
        /// Whether OptionalCassette3Firmware is specified for a certain device firmware.
        /// </summary>
        private bool optionalCassette3FirmwareSpecified;

        /// <summary>
        /// Whether OptionalCassette4Firmware is specified for a certain device firmware.
        /// </summary>
        private bool optionalCassette4FirmwareSpecified;

        /// <summary>
        /// Whether ProductLinePlatform is specified for a certain device firmware.
        /// </summary>
        private bool productLinePlatformSpecified;

        /// <summary>
        /// Whether ExtensionServicePlatform is specified for a certain device firmware.
        /// </summary>
        private bool extensionServicePlatformSpecified;

        /// <summary>
        /// Whether CommonBasicApp is specified for a certain device firmware.
        /// </summary>
        private bool commonBasicAppSpecified;

        /// <summary>
        /// Whether SystemSettingApp is specified for a certain device firmware.
        /// </summary>
        private bool systemSettingAppSpecified;

        /// <summary>
        /// Whether MaintenaceApp is specified for a certain device firmware.
        /// </summary>
        private bool maintenaceAppSpecified;

        /// <summary>
        /// Whether CopyApp is specified for a certain device firmware.
        /// </summary>
        private bool copyAppSpecified;

        /// <summary>
        /// Whether PrintApp is specified for a certain device firmware.
        /// </summary>
        private bool printAppSpecified;

        /// <summary>
        /// Whether SendApp is specified for a certain device firmware.
        /// </summary>
        private bool sendAppSpecified;

        /// <summary>
        /// Whether BoxApp is specified for a certain device firmware.
        /// </summary>
        private bool boxAppSpecified;

        /// <summary>
        /// Whether FaxApp is specified for a certain device firmware.
        /// </summary>
        private bool faxAppSpecified;

        /// <summary>
        /// Whether WebPageApp is specified for a certain device firmware.
        /// </summary>
        private bool webPageAppSpecified;

        /// <summary>
        /// Whether AUTHApp is specified for a certain device firmware.
        /// </summary>
        private bool aUTHAppSpecified;

        /// <summary>
        /// Whether PanelControlSystemApp is specified for a certain device firmware.
        /// </summary>
        private bool panelControlSystemAppSpecified;

        /// <summary>
        /// Whether ServiceCooperationApp is specified for a certain device firmware.
        /// </summary>
        private bool serviceCooperationAppSpecified;

        /// <summary>
        /// Whether PackageVersionInfo is specified for a certain device firmware.
        /// </summary>
        private bool packageVersionInfoSpecified;

        /// <summary>
        /// Whether FirmwareFromTable is specified for a certain device firmware.
        /// </summary>
        private bool firmwareFromTableSpecified;

        /// <summary>
        /// Whether FirmwareDetailsFromTable is specified for a certain device firmware.
        /// </summary>
        private bool firmwareDetailsFromTableSpecified;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether the SystemFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool SystemFirmwareSpecified { get => this.systemFirmwareSpecified; set => systemFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the ScannerFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool ScannerFirmwareSpecified { get => this.scannerFirmwareSpecified; set => this.scannerFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the FaxFirmwarePort1 attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool FaxFirmwarePort1Specified { get => this.faxFirmwarePort1Specified; set => this.faxFirmwarePort1Specified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the FaxFirmwarePort2 attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool FaxFirmwarePort2Specified { get => this.faxFirmwarePort2Specified; set => this.faxFirmwarePort2Specified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the PanelFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool PanelFirmwareSpecified { get => this.panelFirmwareSpecified; set => this.panelFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the NicFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool NicFirmwareSpecified { get => this.nicFirmwareSpecified; set => this.nicFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the HyPasFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool HyPasFirmwareSpecified { get => this.hyPasFirmwareSpecified; set => this.hyPasFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the BrowserFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool BrowserFirmwareSpecified { get => this.browserFirmwareSpecified; set => this.browserFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the EngineFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool EngineFirmwareSpecified { get => this.engineFirmwareSpecified; set => this.engineFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the CardReaderFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool CardReaderFirmwareSpecified { get => this.cardReaderFirmwareSpecified; set => this.cardReaderFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the CardReaderApp attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool CardReaderAppSpecified { get => this.cardReaderAppSpecified; set => this.cardReaderAppSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the ColorFirmware1 attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool ColorFirmware1Specified { get => this.colorFirmware1Specified; set => this.colorFirmware1Specified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the ColorFirmware2 attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool ColorFirmware2Specified { get => this.colorFirmware2Specified; set => this.colorFirmware2Specified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the FaxSystemFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool FaxSystemFirmwareSpecified { get => this.faxSystemFirmwareSpecified; set => this.faxSystemFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the MotorFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool MotorFirmwareSpecified { get => this.motorFirmwareSpecified; set => this.motorFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the HighVoltFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool HighVoltFirmwareSpecified { get => this.highVoltFirmwareSpecified; set => this.highVoltFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the Mailbox3000Firmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool Mailbox3000FirmwareSpecified { get => this.mailbox3000FirmwareSpecified; set => this.mailbox3000FirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the Finisher1000Firmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool Finisher1000FirmwareSpecified { get => this.finisher1000FirmwareSpecified; set => this.finisher1000FirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the Finisher3000MainframeFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool Finisher3000MainframeFirmwareSpecified { get => this.finisher3000MainframeFirmwareSpecified; set => this.finisher3000MainframeFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the Feeder3000Firmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool Feeder3000FirmwareSpecified { get => this.feeder3000FirmwareSpecified; set => this.feeder3000FirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the SleepFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool SleepFirmwareSpecified { get => this.sleepFirmwareSpecified; set => this.sleepFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the PanelOptionalLanguageFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool PanelOptionalLanguageFirmwareSpecified { get => this.panelOptionalLanguageFirmwareSpecified; set => this.panelOptionalLanguageFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the OptionalLanguagesFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool OptionalLanguagesFirmwareSpecified { get => this.optionalLanguagesFirmwareSpecified; set => this.optionalLanguagesFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the PanelDictionaryFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool PanelDictionaryFirmwareSpecified { get => this.panelDictionaryFirmwareSpecified; set => this.panelDictionaryFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the Feeder500Firmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool Feeder500FirmwareSpecified { get => this.feeder500FirmwareSpecified; set => this.feeder500FirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the Finisher3000MiddleFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool Finisher3000MiddleFirmwareSpecified { get => this.finisher3000MiddleFirmwareSpecified; set => this.finisher3000MiddleFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the ColorTable1ForCopyFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool ColorTable1ForCopyFirmwareSpecified { get => this.colorTable1ForCopyFirmwareSpecified; set => this.colorTable1ForCopyFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the ColorTable2ForCopyFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool ColorTable2ForCopyFirmwareSpecified { get => this.colorTable2ForCopyFirmwareSpecified; set => this.colorTable2ForCopyFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the SolutionFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool SolutionFirmwareSpecified { get => this.solutionFirmwareSpecified; set => this.solutionFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the DocumentProcessorFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool DocumentProcessorFirmwareSpecified { get => this.documentProcessorFirmwareSpecified; set => this.documentProcessorFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the DuplexDocumentProcessor attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool DuplexDocumentProcessorSpecified { get => this.duplexDocumentProcessorSpecified; set => this.duplexDocumentProcessorSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the Feeder500ExFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool Feeder500ExFirmwareSpecified { get => this.feeder500ExFirmwareSpecified; set => this.feeder500ExFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the SubPanelFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool SubPanelFirmwareSpecified { get => this.subPanelFirmwareSpecified; set => this.subPanelFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the OCRFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool OCRFirmwareSpecified { get => this.oCRFirmwareSpecified; set => this.oCRFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the ECMFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool ECMFirmwareSpecified { get => this.eCMFirmwareSpecified; set => this.eCMFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the Finisher300InnerFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool Finisher300InnerFirmwareSpecified { get => this.finisher300InnerFirmwareSpecified; set => this.finisher300InnerFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the FeederCommonFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool FeederCommonFirmwareSpecified { get => this.feederCommonFirmwareSpecified; set => this.feederCommonFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the Finisher10003000MainFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool Finisher10003000MainFirmwareSpecified { get => this.finisher10003000MainFirmwareSpecified; set => this.finisher10003000MainFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the DocumentFinisherFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool DocumentFinisherFirmwareSpecified { get => this.documentFinisherFirmwareSpecified; set => this.documentFinisherFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the Finisher4000BookletFirmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool Finisher4000BookletFirmwareSpecified { get => this.finisher4000BookletFirmwareSpecified; set => this.finisher4000BookletFirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the OptionalCassette2Firmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool OptionalCassette2FirmwareSpecified { get => this.optionalCassette2FirmwareSpecified; set => this.optionalCassette2FirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the OptionalCassette3Firmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool OptionalCassette3FirmwareSpecified { get => this.optionalCassette3FirmwareSpecified; set => this.optionalCassette3FirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the OptionalCassette4Firmware attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool OptionalCassette4FirmwareSpecified { get => this.optionalCassette4FirmwareSpecified; set => this.optionalCassette4FirmwareSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the ProductLinePlatform attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool ProductLinePlatformSpecified { get => this.productLinePlatformSpecified; set => this.productLinePlatformSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the ExtensionServicePlatform attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool ExtensionServicePlatformSpecified { get => this.extensionServicePlatformSpecified; set => this.extensionServicePlatformSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the CommonBasicApp attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool CommonBasicAppSpecified { get => this.commonBasicAppSpecified; set => this.commonBasicAppSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the SystemSettingApp attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool SystemSettingAppSpecified { get => this.systemSettingAppSpecified; set => this.systemSettingAppSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the MaintenaceApp attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool MaintenaceAppSpecified { get => this.maintenaceAppSpecified; set => this.maintenaceAppSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the CopyApp attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool CopyAppSpecified { get => this.copyAppSpecified; set => this.copyAppSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the PrintApp attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool PrintAppSpecified { get => this.printAppSpecified; set => this.printAppSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the SendApp attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool SendAppSpecified { get => this.sendAppSpecified; set => this.sendAppSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the BoxApp attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool BoxAppSpecified { get => this.boxAppSpecified; set => this.boxAppSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the FaxApp attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool FaxAppSpecified { get => this.faxAppSpecified; set => this.faxAppSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the WebPageApp attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool WebPageAppSpecified { get => this.webPageAppSpecified; set => this.webPageAppSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the AUTHApp attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool AUTHAppSpecified { get => this.aUTHAppSpecified; set => this.aUTHAppSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the PanelControlSystemApp attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool PanelControlSystemAppSpecified { get => this.panelControlSystemAppSpecified; set => this.panelControlSystemAppSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the ServiceCooperationApp attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool ServiceCooperationAppSpecified { get => this.serviceCooperationAppSpecified; set => this.serviceCooperationAppSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the PackageVersionInfo attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool PackageVersionInfoSpecified { get => this.packageVersionInfoSpecified; set => this.packageVersionInfoSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the FirmwareFromTable attribute field is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool FirmwareFromTableSpecified { get => this.firmwareFromTableSpecified; set => this.firmwareFromTableSpecified = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the FirmwareDetailsFromTable is specified for a certain device firmware.
        /// </summary>
        /// <value><c>True</c> is the attribute field was specified, otherwise <c>False</c>.</value>
        [IgnoreDataMember]
        public bool FirmwareDetailsFromTableSpecified { get => this.firmwareDetailsFromTableSpecified; set => this.firmwareDetailsFromTableSpecified = value; }

        #endregion

        #region Public override method

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Collects the public instance properties declared on this class only.
            // BindingFlags.DeclaredOnly leaves out everything inherited from DeviceFirmware, so
            // the summary lists the *Specified flags and none of the base firmware values. The "*"
            // name pattern matches every property name, and MemberTypes.Property limits the result
            // to properties. Reflection does not promise any particular member order, so callers
            // should not rely on the order of lines in the returned text. Renaming a property here
            // also changes the text this method produces.
            MemberInfo[] memberInfos = typeof(DeviceFirmwareExtended).GetMember("*", MemberTypes.Property, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            // Stays empty when no matching property is found, so the method never returns null.
            string ret = string.Empty;
            // Adds one entry for each flag. With the 59 flags currently declared, the summary has
            // 59 lines, one per property.
            foreach (MemberInfo memberInfo in memberInfos)
            {
                // Every member should already be a PropertyInfo because of the
                // MemberTypes.Property filter. The 'as' cast gives null rather than throwing if
                // that ever does not hold.
                PropertyInfo propertyInfo = memberInfo as PropertyInfo;
                // Members that are not properties are skipped and add nothing to the text.
                if (propertyInfo != null)
                {
                    // Each entry starts with a carriage return, a line feed and twenty spaces, so
                    // the block can be indented under a heading in a larger summary. As a result
                    // the returned text begins with a line break, not with the first name. A bool
                    // prints as "True" or "False", so one entry reads "\r\n
                    // SystemFirmwareSpecified - True". The (bool) cast assumes every public
                    // instance property declared in this class holds a bool. Adding a property of
                    // another type here would make this unboxing throw InvalidCastException. An
                    // indexed property would fail in GetValue because no index is passed.
                    // [IgnoreDataMember] only affects the data contract, so the flags are still
                    // read here.
                    ret += $"\r\n                    {propertyInfo.Name} - {(bool)propertyInfo.GetValue(this)}";
                }
            }
            // Holds the concatenated entries in the order reflection returned them. The text is
            // empty if the class declares no public instance properties.
            return ret;
        }

        #endregion
    }
}
