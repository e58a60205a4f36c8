/*
 * Holds the firmware and application version strings reported for a device, each as a plain text
 * value kept in its own private field behind a get/set property. Under the "deviceFirmware" data
 * contract only twelve properties, from SystemFirmware through CardReaderApp, carry DataMember
 * names and are written or read by the data contract serializer. The other fifty are marked
 * IgnoreDataMember, so they exist only in memory on the object that was filled. No accessor
 * checks, trims or converts a value, and no member depends on another, so properties can be set in
 * any order.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device;

/// <summary>
/// The contract name "deviceFirmware" is what peers see in place of the class name, so renaming the
/// class leaves the wire format unchanged while changing this string does not. Because the contract
/// is opt-in, only members tagged DataMember take part.
/// </summary>
[DataContract(Name = "deviceFirmware")]
public class DeviceFirmware
{
    /// <summary>
    /// None of the sixty-two backing fields has an initializer or serializer attribute, so every
    /// value starts null and the serializer reaches the data only through the tagged properties.
    /// </summary>
    private string systemFirmware;

    private string scannerFirmware;

    /// <summary>
    /// Port 1 and port 2 fax firmware are stored separately, so a device with one fax line can
    /// leave faxFirmwarePort2 null while the port 1 value is set.
    /// </summary>
    private string faxFirmwarePort1;

    private string faxFirmwarePort2;

    private string panelFirmware;

    private string nicFirmware;

    /// <summary>
    /// The field uses "Pas" casing, but the serialized key on its property is "hyPASFirmware".
    /// </summary>
    private string hyPasFirmware;

    private string browserFirmware;

    private string engineFirmware;

    private string enhancementPackage;

    private string cardReaderFirmware;

    private string cardReaderApp;

    /// <summary>
    /// From here to the end of the field list, each field backs a property marked IgnoreDataMember,
    /// so its value never leaves the process through the data contract serializer.
    /// </summary>
    private string colorFirmware1;

    private string colorFirmware2;

    private string faxSystemFirmware;

    private string motorFirmware;

    private string highVoltFirmware;

    private string mailbox3000Firmware;

    private string finisher1000Firmware;

    private string finisher3000MainframeFirmware;

    private string feeder3000Firmware;

    private string sleepFirmware;

    private string panelOptionalLanguageFirmware;

    private string optionalLanguagesFirmware;

    private string panelDictionaryFirmware;

    private string feeder500Firmware;

    private string finisher3000MiddleFirmware;

    private string colorTable1ForCopyFirmware;

    private string colorTable2ForCopyFirmware;

    private string solutionFirmware;

    private string documentProcessorFirmware;

    private string duplexDocumentProcessor;

    private string feeder500ExFirmware;

    private string subPanelFirmware;

    private string ocrFirmware;

    private string ecmFirmware;

    private string finisher300InnerFirmware;

    private string feederCommonFirmware;

    private string finisher10003000MainFirmware;

    private string documentFinisherFirmware;

    private string finisher4000BookletFirmware;

    private string optionalCassette2Firmware;

    private string optionalCassette3Firmware;

    private string optionalCassette4Firmware;

    /// <summary>
    /// These fields hold controller package and platform versions; like the colour and option
    /// fields above them, they are not part of the serialized contract.
    /// </summary>
    private string controllerFirmwarePackage;

    private string productLinePlatform;

    private string extensionServicePlatform;

    /// <summary>
    /// This block of application version fields, commonBasicApp through serviceCooperationApp, is
    /// also outside the contract and filled only by code that sets the properties directly.
    /// </summary>
    private string commonBasicApp;

    private string systemSettingApp;

    private string maintenaceApp;

    private string copyApp;

    private string printApp;

    private string sendApp;

    private string boxApp;

    private string faxApp;

    private string webPageApp;

    private string authApp;

    private string panelControlSystemApp;

    private string serviceCooperationApp;

    private string packageVersionInfo;

    /// <summary>
    /// The two fields read "from table" are ordinary strings here, with no link to any table inside
    /// this class; whatever fills them must set them explicitly.
    /// </summary>
    private string firmwareFromTable;

    private string firmwareDetailsFromTable;

    /// <summary>
    /// The DataMember Name fixes the serialized key, so the C# property name can change freely but
    /// changing the Name string breaks compatibility with data already written under
    /// "systemFirmware".
    /// </summary>
    [DataMember(Name = "systemFirmware")]
    public string SystemFirmware
    {
        // The getter returns the stored reference as is, with no fallback: an unset value reads
        // back as null, not as an empty string.
        get
        {
            return systemFirmware;
        }
        // The setter accepts any string, including null or empty, and keeps null and "" distinct;
        // callers that treat "unknown" differently from "blank" rely on that.
        set
        {
            systemFirmware = value;
        }
    }

    [DataMember(Name = "scannerFirmware")]
    public string ScannerFirmware
    {
        get
        {
            return scannerFirmware;
        }
        set
        {
            scannerFirmware = value;
        }
    }

    /// <summary>
    /// Because EmitDefaultValue is not turned off, a null value is still written under
    /// "faxFirmwarePort1" rather than omitted, so readers see the key even on devices without that
    /// port.
    /// </summary>
    [DataMember(Name = "faxFirmwarePort1")]
    public string FaxFirmwarePort1
    {
        get
        {
            return faxFirmwarePort1;
        }
        set
        {
            faxFirmwarePort1 = value;
        }
    }

    /// <summary>
    /// The second fax port uses its own key, "faxFirmwarePort2"; a reader that gets only port 1
    /// data leaves this property null after deserialization.
    /// </summary>
    [DataMember(Name = "faxFirmwarePort2")]
    public string FaxFirmwarePort2
    {
        get
        {
            return faxFirmwarePort2;
        }
        set
        {
            faxFirmwarePort2 = value;
        }
    }

    [DataMember(Name = "panelFirmware")]
    public string PanelFirmware
    {
        get
        {
            return panelFirmware;
        }
        set
        {
            panelFirmware = value;
        }
    }

    [DataMember(Name = "nicFirmware")]
    public string NicFirmware
    {
        get
        {
            return nicFirmware;
        }
        set
        {
            nicFirmware = value;
        }
    }

    /// <summary>
    /// The key is "hyPASFirmware", not the property's casing, and data contract names are matched
    /// case-sensitively, so the exact spelling must be kept on both ends.
    /// </summary>
    [DataMember(Name = "hyPASFirmware")]
    public string HyPasFirmware
    {
        get
        {
            return hyPasFirmware;
        }
        set
        {
            hyPasFirmware = value;
        }
    }

    [DataMember(Name = "browserFirmware")]
    public string BrowserFirmware
    {
        get
        {
            return browserFirmware;
        }
        set
        {
            browserFirmware = value;
        }
    }

    [DataMember(Name = "engineFirmware")]
    public string EngineFirmware
    {
        get
        {
            return engineFirmware;
        }
        set
        {
            engineFirmware = value;
        }
    }

    /// <summary>
    /// The enhancement package value travels under its own key, separate from the system firmware
    /// string.
    /// </summary>
    [DataMember(Name = "enhancementPackage")]
    public string EnhancementPackage
    {
        get
        {
            return enhancementPackage;
        }
        set
        {
            enhancementPackage = value;
        }
    }

    [DataMember(Name = "cardReaderFirmware")]
    public string CardReaderFirmware
    {
        get
        {
            return cardReaderFirmware;
        }
        set
        {
            cardReaderFirmware = value;
        }
    }

    /// <summary>
    /// This is the last serialized member: the contract carries twelve values in all, from
    /// "systemFirmware" through "cardReaderApp".
    /// </summary>
    [DataMember(Name = "cardReaderApp")]
    public string CardReaderApp
    {
        get
        {
            return cardReaderApp;
        }
        set
        {
            cardReaderApp = value;
        }
    }

    /// <summary>
    /// IgnoreDataMember keeps this property out of serialization. After a round trip, an object
    /// that had SystemFirmware "2.0" and ColorFirmware1 "1.1" comes back with SystemFirmware "2.0"
    /// and ColorFirmware1 null, since deserialization leaves the field at its default.
    /// </summary>
    [IgnoreDataMember]
    public string ColorFirmware1
    {
        get
        {
            return colorFirmware1;
        }
        set
        {
            colorFirmware1 = value;
        }
    }

    [IgnoreDataMember]
    public string ColorFirmware2
    {
        get
        {
            return colorFirmware2;
        }
        set
        {
            colorFirmware2 = value;
        }
    }

    [IgnoreDataMember]
    public string FaxSystemFirmware
    {
        get
        {
            return faxSystemFirmware;
        }
        set
        {
            faxSystemFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string MotorFirmware
    {
        get
        {
            return motorFirmware;
        }
        set
        {
            motorFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string HighVoltFirmware
    {
        get
        {
            return highVoltFirmware;
        }
        set
        {
            highVoltFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string Mailbox3000Firmware
    {
        get
        {
            return mailbox3000Firmware;
        }
        set
        {
            mailbox3000Firmware = value;
        }
    }

    [IgnoreDataMember]
    public string Finisher1000Firmware
    {
        get
        {
            return finisher1000Firmware;
        }
        set
        {
            finisher1000Firmware = value;
        }
    }

    /// <summary>
    /// Like every property from ColorFirmware1 onward, this one is ignored by the serializer, so
    /// code that passes the object across a serialized boundary must send this value by some other
    /// route if it is needed there.
    /// </summary>
    [IgnoreDataMember]
    public string Finisher3000MainframeFirmware
    {
        get
        {
            return finisher3000MainframeFirmware;
        }
        set
        {
            finisher3000MainframeFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string Feeder3000Firmware
    {
        get
        {
            return feeder3000Firmware;
        }
        set
        {
            feeder3000Firmware = value;
        }
    }

    [IgnoreDataMember]
    public string SleepFirmware
    {
        get
        {
            return sleepFirmware;
        }
        set
        {
            sleepFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string PanelOptionalLanguageFirmware
    {
        get
        {
            return panelOptionalLanguageFirmware;
        }
        set
        {
            panelOptionalLanguageFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string OptionalLanguagesFirmware
    {
        get
        {
            return optionalLanguagesFirmware;
        }
        set
        {
            optionalLanguagesFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string PanelDictionaryFirmware
    {
        get
        {
            return panelDictionaryFirmware;
        }
        set
        {
            panelDictionaryFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string Feeder500Firmware
    {
        get
        {
            return feeder500Firmware;
        }
        set
        {
            feeder500Firmware = value;
        }
    }

    /// <summary>
    /// Middle and mainframe finisher versions are kept as separate, unrelated strings; setting one
    /// never fills the other.
    /// </summary>
    [IgnoreDataMember]
    public string Finisher3000MiddleFirmware
    {
        get
        {
            return finisher3000MiddleFirmware;
        }
        set
        {
            finisher3000MiddleFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string ColorTable1ForCopyFirmware
    {
        get
        {
            return colorTable1ForCopyFirmware;
        }
        set
        {
            colorTable1ForCopyFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string ColorTable2ForCopyFirmware
    {
        get
        {
            return colorTable2ForCopyFirmware;
        }
        set
        {
            colorTable2ForCopyFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string SolutionFirmware
    {
        get
        {
            return solutionFirmware;
        }
        set
        {
            solutionFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string DocumentProcessorFirmware
    {
        get
        {
            return documentProcessorFirmware;
        }
        set
        {
            documentProcessorFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string DuplexDocumentProcessor
    {
        get
        {
            return duplexDocumentProcessor;
        }
        set
        {
            duplexDocumentProcessor = value;
        }
    }

    [IgnoreDataMember]
    public string Feeder500ExFirmware
    {
        get
        {
            return feeder500ExFirmware;
        }
        set
        {
            feeder500ExFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string SubPanelFirmware
    {
        get
        {
            return subPanelFirmware;
        }
        set
        {
            subPanelFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string OCRFirmware
    {
        get
        {
            return ocrFirmware;
        }
        set
        {
            ocrFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string ECMFirmware
    {
        get
        {
            return ecmFirmware;
        }
        set
        {
            ecmFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string Finisher300InnerFirmware
    {
        get
        {
            return finisher300InnerFirmware;
        }
        set
        {
            finisher300InnerFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string FeederCommonFirmware
    {
        get
        {
            return feederCommonFirmware;
        }
        set
        {
            feederCommonFirmware = value;
        }
    }

    /// <summary>
    /// Finisher10003000MainFirmware is independent of Finisher1000Firmware and
    /// Finisher3000MainframeFirmware; no accessor copies values among these three.
    /// </summary>
    [IgnoreDataMember]
    public string Finisher10003000MainFirmware
    {
        get
        {
            return finisher10003000MainFirmware;
        }
        set
        {
            finisher10003000MainFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string DocumentFinisherFirmware
    {
        get
        {
            return documentFinisherFirmware;
        }
        set
        {
            documentFinisherFirmware = value;
        }
    }

    [IgnoreDataMember]
    public string Finisher4000BookletFirmware
    {
        get
        {
            return finisher4000BookletFirmware;
        }
        set
        {
            finisher4000BookletFirmware = value;
        }
    }

    /// <summary>
    /// Optional cassettes 2, 3 and 4 each have their own property, and no slot exists for cassette
    /// 1, so the number in the name is used as is and must not be shifted.
    /// </summary>
    [IgnoreDataMember]
    public string OptionalCassette2Firmware
    {
        get
        {
            return optionalCassette2Firmware;
        }
        set
        {
            optionalCassette2Firmware = value;
        }
    }

    [IgnoreDataMember]
    public string OptionalCassette3Firmware
    {
        get
        {
            return optionalCassette3Firmware;
        }
        set
        {
            optionalCassette3Firmware = value;
        }
    }

    [IgnoreDataMember]
    public string OptionalCassette4Firmware
    {
        get
        {
            return optionalCassette4Firmware;
        }
        set
        {
            optionalCassette4Firmware = value;
        }
    }

    /// <summary>
    /// The controller package, platform and application versions that follow are in-memory values
    /// only, ignored by the serializer like the fields above.
    /// </summary>
    [IgnoreDataMember]
    public string ControllerFirmwarePackage
    {
        get
        {
            return controllerFirmwarePackage;
        }
        set
        {
            controllerFirmwarePackage = value;
        }
    }

    [IgnoreDataMember]
    public string ProductLinePlatform
    {
        get
        {
            return productLinePlatform;
        }
        set
        {
            productLinePlatform = value;
        }
    }

    [IgnoreDataMember]
    public string ExtensionServicePlatform
    {
        get
        {
            return extensionServicePlatform;
        }
        set
        {
            extensionServicePlatform = value;
        }
    }

    [IgnoreDataMember]
    public string CommonBasicApp
    {
        get
        {
            return commonBasicApp;
        }
        set
        {
            commonBasicApp = value;
        }
    }

    [IgnoreDataMember]
    public string SystemSettingApp
    {
        get
        {
            return systemSettingApp;
        }
        set
        {
            systemSettingApp = value;
        }
    }

    /// <summary>
    /// The property name is used exactly as spelled; code that looks it up by name, such as
    /// reflection or mapping by property name, must use "MaintenaceApp".
    /// </summary>
    [IgnoreDataMember]
    public string MaintenaceApp
    {
        get
        {
            return maintenaceApp;
        }
        set
        {
            maintenaceApp = value;
        }
    }

    [IgnoreDataMember]
    public string CopyApp
    {
        get
        {
            return copyApp;
        }
        set
        {
            copyApp = value;
        }
    }

    [IgnoreDataMember]
    public string PrintApp
    {
        get
        {
            return printApp;
        }
        set
        {
            printApp = value;
        }
    }

    [IgnoreDataMember]
    public string SendApp
    {
        get
        {
            return sendApp;
        }
        set
        {
            sendApp = value;
        }
    }

    [IgnoreDataMember]
    public string BoxApp
    {
        get
        {
            return boxApp;
        }
        set
        {
            boxApp = value;
        }
    }

    [IgnoreDataMember]
    public string FaxApp
    {
        get
        {
            return faxApp;
        }
        set
        {
            faxApp = value;
        }
    }

    [IgnoreDataMember]
    public string WebPageApp
    {
        get
        {
            return webPageApp;
        }
        set
        {
            webPageApp = value;
        }
    }

    /// <summary>
    /// The upper-case property name differs from its field authApp only in casing; since the
    /// property is not serialized, no key depends on either spelling.
    /// </summary>
    [IgnoreDataMember]
    public string AUTHApp
    {
        get
        {
            return authApp;
        }
        set
        {
            authApp = value;
        }
    }

    [IgnoreDataMember]
    public string PanelControlSystemApp
    {
        get
        {
            return panelControlSystemApp;
        }
        set
        {
            panelControlSystemApp = value;
        }
    }

    [IgnoreDataMember]
    public string ServiceCooperationApp
    {
        get
        {
            return serviceCooperationApp;
        }
        set
        {
            serviceCooperationApp = value;
        }
    }

    /// <summary>
    /// PackageVersionInfo is a single free-form string with no parsing, so any structure inside it
    /// is left to the code that reads it.
    /// </summary>
    [IgnoreDataMember]
    public string PackageVersionInfo
    {
        get
        {
            return packageVersionInfo;
        }
        set
        {
            packageVersionInfo = value;
        }
    }

    /// <summary>
    /// FirmwareFromTable and FirmwareDetailsFromTable are plain stored strings; nothing here
    /// derives them from the other properties, and they are not serialized.
    /// </summary>
    [IgnoreDataMember]
    public string FirmwareFromTable
    {
        get
        {
            return firmwareFromTable;
        }
        set
        {
            firmwareFromTable = value;
        }
    }

    /// <summary>
    /// This last property follows the same pattern as all the others: a direct field read and write
    /// with no validation, and, because of IgnoreDataMember, a null value after any serialize and
    /// deserialize round trip.
    /// </summary>
    [IgnoreDataMember]
    public string FirmwareDetailsFromTable
    {
        get
        {
            return firmwareDetailsFromTable;
        }
        set
        {
            firmwareDetailsFromTable = value;
        }
    }
}
