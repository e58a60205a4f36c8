/*
 * Holds the string names of firmware components and device applications; FileFirmwareLoader, for
 * example, assigns CardReader as the Category of a .bix file. The values are display-style texts
 * with spaces and mixed case, so any code that compares them must match the exact text. The class
 * is sealed but not static, so it can be instantiated even though it has no instance members.
 * Because these are const fields, their values are copied into calling assemblies at compile time,
 * and a changed value only takes effect there after those assemblies are rebuilt.
 */
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController {
    using System;

    public sealed class FirmwareType {

        /// <summary>
        /// ControllerFirmwarePackage has the same text, so a value of "System" cannot tell those
        /// two apart.
        /// </summary>
        public const String System = "System";

        public const String Fax = "Fax";

        public const String Engine = "Engine";

        public const String Scanner = "Scanner";

        public const String Panel = "Panel";

        public const String Motor = "Motor";

        public const String HighVolt = "HighVolt";

        public const String Mailbox = "Mailbox";

        public const String Finisher1000 = "Finisher 1000";

        public const String Finisher3000Main = "Finisher 3000 Main";

        public const String SleepCPU = "Sleep CPU";

        public const String OptionalLanguage = "Optional Language";

        public const String Dictionary = "Dictionary";

        public const String Feeder3000 = "Feeder 3000";

        /// <summary>
        /// Differs from Feeder3000 only by a lowercase " ex" suffix, so an exact string match is
        /// needed to keep them apart.
        /// </summary>
        public const String Feeder3000Ex = "Feeder 3000 ex";

        public const String Feeder500 = "Feeder 500";

        /// <summary>
        /// This value starts with digits and uses a hyphen, unlike the other feeder names.
        /// </summary>
        public const String Feeder1500x2 = "1500x2-sheet feeder";

        public const String Finisher3000Middle = "Finisher 3000 Middle";

        public const String Browser = "Browser";

        public const String DocumentProcessor = "Document Processor";

        public const String Feeder500Ex = "Feeder 500 ex";

        public const String OptionalCassette2 = "Optional Cassette 2";

        public const String OptionalCassette3 = "Optional Cassette 3";

        public const String OptionalCassette4 = "Optional Cassette 4";

        public const String Solution = "Solution";

        public const String SubPanel = "Sub Panel";

        public const String OCR = "OCR";

        public const String CopyColorTable1 = "Copy Color Table 1";

        public const String CopyColorTable2 = "Copy Color Table 2";

        public const String PrinterColorTable1 = "Printer Color Table 1";

        public const String PrinterColorTable2 = "Printer Color Table 2";

        public const String ECM = "ECM";

        /// <summary>
        /// The words in the value appear in a different order from the identifier: "Inner" comes
        /// first.
        /// </summary>
        public const String Finisher300Inner = "Inner Finisher 300";

        public const String FeederCommon = "Common Paper Feeder";

        /// <summary>
        /// A separate text from both Finisher1000 and Finisher3000Main, so it does not match either
        /// of them.
        /// </summary>
        public const String Finisher10003000Main = "Finisher 1000/3000 Main";

        public const String ProductLinePlatform = "Product Line Platform";

        public const String ExtensionServicePlatform = "Extension Service Platform";

        /*About application*/

        public const String CommonBasicApp = "Common Basic App";

        public const String SystemSettingApp = "System Setting App";

        public const String MaintenaceApp = "Maintenance App";

        public const String CopyApp = "Copy App";

        public const String PrintApp = "Print App";

        public const String SendApp = "Send App";

        public const String BoxApp = "Box App";

        public const String FaxApp = "Fax App";

        public const String WebPageApp = "Web Page App";

        /// <summary>
        /// The value is written in mixed case, "Auth App", so an upper-case comparison string would
        /// not match it.
        /// </summary>
        public const String AUTHApp = "Auth App";

        public const String ExternalPrintApp = "External Print App";

        public const String PanelControlSystemApp = "Panel Control App";

        public const String HomeApp = "Home App";

        public const String ServiceCooperationApp = "Service Cooperation App";

        /// <summary>
        /// Same text as System; both constants compare as equal.
        /// </summary>
        public const String ControllerFirmwarePackage = "System";

        public const String PackageVersionInfo = "Package version information";

        public const String FinisherSub = "Finisher Sub";

        public const String DFMailbox = "DF Mailbox";

        public const String MultisideTray = "Multiside tray";

        public const String Finisher4000Booklet = "Finisher 4000 Booklet";

        public const String DocumentFinisher = "Document Finisher";

        /// <summary>
        /// FileFirmwareLoader assigns this value as the Category of .bix files.
        /// </summary>
        public const String CardReader = "Card reader";

        public const String HandwritingEnhancement = "Handwriting Enhancement";

        public const String SuperResolutionImaging = "Super-Resolution Imaging";

        public const String Inserter = "Inserter";

        public const String Finisher4000Staple100 = "Finisher 4000 Staple 100";

        public const String ZFoldUnit = "Z Fold Unit";

        public const String ImageDefectDetection = "Image Defect Detection";

        public const String ConfidentialDocumentDetection = "Confidential Document Detection";

        public const String ShiftRegistry = "Shift Registry";
    }
}
