/*
 * Holds one device's registration data as a plain settable object. It covers identity and network
 * details, brand names, toner container entries, a few capabilities, and one firmware string per
 * hardware or software component. No logic runs here. Every string starts null, and the nullable
 * number and flags can stay unset instead of defaulting to zero or false.
 */
namespace VELRITIX.DataAccess.Data.DeviceRegistration.Models
{
    public class DeviceRegistrationModel
    {
        public string DeviceId { get; set; }
        public string ModelName { get; set; }
        public string AbsoluteName { get; set; }
        public string BaseModelName { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// IPAddress, SubnetMask, MacAddress and HostName are plain strings, so nothing checks
        /// their format when they are set.
        /// </summary>
        public string IPAddress { get; set; }
        public string Desciption { get; set; }
        public string BrandName { get; set; }
        public string OemBrandName { get; set; }
        public string MacAddress { get; set; }
        public string HostName { get; set; }
        public string AssetNumber { get; set; }
        /// <summary>
        /// Each toner container, including waste, has its own string property; nothing links them
        /// to the colour support flag.
        /// </summary>
        public string TonerContainerBlack { get; set; }
        public string TonerContainerCyan { get; set; }
        public string TonerContainerMagenta { get; set; }
        public string TonerContaineYellow { get; set; }
        public string TonerContainerWaste { get; set; }
        /// <summary>
        /// Nullable, so an unset speed stays null rather than reading as zero.
        /// </summary>
        public int? PrintSpeed { get; set; }
        /// <summary>
        /// Both capability flags are nullable booleans, which gives three states (null, true,
        /// false) where a plain bool would default to false.
        /// </summary>
        public bool? SupportDuplex { get; set; }
        public bool? SupportColorMono { get; set; }
        public string SubnetMask { get; set; }
        /// <summary>
        /// From here on, each firmware component has its own string property rather than a shared
        /// collection, so adding a component means adding a property.
        /// </summary>
        public string SystemFirmware { get; set; }
        public string ScannerFirmware { get; set; }
        /// <summary>
        /// Fax firmware is held per port, and FaxSystemFirmware is stored separately below.
        /// </summary>
        public string FaxFirmwarePort1 { get; set; }
        public string FaxFirmwarePort2 { get; set; }
        public string PanelFirmware { get; set;  }
        public string NicFirmware { get; set; }
        public string HyPasFirmware { get; set; }
        public string BrowserFirmware { get; set;  }
        public string EngineFirmware { get; set; }
        public string EnhancementPackage { get; set; }
        public string ColorFirmware1 { get; set; }
        public string ColorFirmware2 { get; set;  }
        public string FaxSystemFirmware { get; set;  }
        public string MotorFirmware { get; set; }
        public string HighVoltFirmware { get; set;  }
        public string Mailbox3000Firmware { get; set; }
        public string Finisher1000Firmware { get; set;  }
        public string Finisher3000MainframeFirmware { get; set; }
        public string Feeder3000Firmware { get; set; }
        public string SleepFirmware { get; set; }
        public string PanelOptionalLanguageFirmware { get; set;  }
        public string OptionalLanguagesFirmware { get; set;  }
        public string PanelDictionaryFirmware { get; set;  }
        public string Feeder500Firmware { get; set; }
        public string Finisher3000MiddleFirmware { get; set; }
        public string ColorTable1ForCopyFirmware { get; set;  }
        public string ColorTable2ForCopyFirmware { get; set;  }
        public string SolutionFirmware { get; set;  }
        public string DocumentProcessorFirmware { get; set;  }
        public string Feeder500ExFirmware { get; set; }
        public string SubPanelFirmware { get; set; }
        public string OCRFirmware { get; set;  }
        public string ECMFirmware { get; set; }
        public string Finisher300InnerFirmware { get; set;  }
        public string FeederCommonFirmware { get; set;  }
        /// <summary>
        /// Finisher10003000MainFirmware is separate from Finisher1000Firmware and
        /// Finisher3000MainframeFirmware; setting one fills none of the others.
        /// </summary>
        public string Finisher10003000MainFirmware { get; set; }
        public string OptionalCassette2Firmware { get; set; }
        public string OptionalCassette3Firmware { get; set; }
        public string OptionalCassette4Firmware { get; set; }
        /// <summary>
        /// FirmwareFromTable is one more free string beside the per-component values; nothing in
        /// this class derives it from them.
        /// </summary>
        public string FirmwareFromTable { get; set; }
    }
}
