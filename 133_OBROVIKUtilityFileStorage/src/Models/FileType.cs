namespace OBROVIK.Utility.FileStorage.Models
{
    /// <summary>
    /// Kind of a stored file; each kind has a folder of its own in the file storage.
    /// </summary>
    public enum FileType
    {
        CUSTOM,
        Json,
        Xml,
        Zip,
        Certificate,
        CERTIFICATE,
        CsvImport,
        CSVExport,
        UsersFile,
        DeviceUserCsvImportThumb,
        FastImportData,
        FirmwarePackage,
        HYPASPackage,
        MapView,
        MediaProfileExportFile,
        PreprintAttachment,
        Preview,
        Thumbnail,
        ReportService,
    }
}
