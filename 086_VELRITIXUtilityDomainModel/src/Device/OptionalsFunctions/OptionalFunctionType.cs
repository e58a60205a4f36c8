namespace VELRITIX.Utility.DomainModel.Device.OptionalsFunctions
{
    /// <summary>
    /// Optional function (option kit or licence) of a device, stored as the type column of the optional
    /// functions table. Invalid stands for a stored number that no member matches. The upper-case names
    /// at the end are the device kit names, aliases of the same values.
    /// </summary>
    public enum OptionalFunctionType
    {
        Invalid = -1,
        None = 0,
        DORDALIX = 1,
        SESAMi = 2,
        VAS = 3,
        HyPAS = 4,
        PsWithPdf = 5,
        Sleep = 6,
        Language1 = 7,
        Language2 = 8,
        Language3 = 9,
        Language4 = 10,
        Language5 = 11,
        Language6 = 12,
        Language7 = 13,
        AddressSize = 14,
        AppliedOption = 15,
        Duplex = 16,
        FirmwareVersion = 17,
        PanelLanguage = 18,
        PrintSpeed = 19,
        Random = 20,
        SubMenu = 21,
        CardAuthenticationKit = 22,
        ICCardAuthenticationKit = 23,
        CopyGuardKit = 24,
        DataSecurityKit = 25,
        DataSecurityKit10 = 26,
        DataSecurityKitF = 27,
        DataSecurityKitFComplement = 28,
        DocumentGuardKit = 29,
        PrintedDocumentGuardKit = 30,
        FIPS140_2_IPSECKit = 31,
        Fips1402IpSecKit = 32,
        FaxIFKit = 33,
        InternetFaxKit = 34,
        OcrOptionalFunction = 35,
        PrinterEmulationKit = 36,
        ScanPrivateExtensionKit = 37,
        ScannerExtensionKit = 38,
        SearchablePDFKit = 39,
        SecurityKit = 40,
        SecurityKitF = 41,
        ThinPrintKit = 42,
        ThinprintKit = 43,
        Ug33 = 44,
        Ug34 = 45,
        ExpandMemory = 46,
        HardDisk = 47,
        FaxKit = 48,
        Wireless = 49,
        WiFiDirect = 50,
        DeviceSpecificOption = 51,
        FieryController = 52,
        /// <summary>Same value as SecurityKit.</summary>
        SECURITY_KIT = SecurityKit,
        /// <summary>Same value as SecurityKitF.</summary>
        SECURITY_KIT_F = SecurityKitF,
        /// <summary>Same value as DocumentGuardKit.</summary>
        DOCUMENT_GUARD_KIT = DocumentGuardKit,
        /// <summary>Same value as InternetFaxKit.</summary>
        IFAX_KIT = InternetFaxKit,
        /// <summary>Same value as PrinterEmulationKit.</summary>
        PRINTER_EMULATION_KIT = PrinterEmulationKit,
        /// <summary>Same value as SearchablePDFKit.</summary>
        SEARCHABLE_PDF_KIT = SearchablePDFKit,
        /// <summary>Same value as FIPS140_2_IPSECKit.</summary>
        FIPS140_2_IPSEC_KIT = FIPS140_2_IPSECKit,
        /// <summary>Same value as ICCardAuthenticationKit.</summary>
        IC_CARD_AUTHENTICATION_KIT = ICCardAuthenticationKit,
        /// <summary>Same value as ThinprintKit.</summary>
        THINPRINT_KIT = ThinprintKit
    }
}
