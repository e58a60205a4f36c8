/*
 * Exports a device's size profiles from the media catalog store to a stored file, as XML or CSV,
 * and returns the file's identifier in the task result. Execute parses JSON export parameters,
 * reads either the requested profiles by id or all of the device's profiles, and copies each into
 * an ExportSizeProfileModel. For XML, BuildXmlStream writes one SizeProfile element per model,
 * filling its attributes by reflection through AddExportObjectToElement, PrepareValueString and
 * RemoveSupportedWord, and adds a checksum. For CSV, a SizeListExporter produces the text, which
 * is stored with a UTF-8 byte order mark. Exceptions in Execute are not caught in this class.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.MediaCatalog;
using VELRITIX.AccessDevice.MediaCatalog.Abstract;
using VELRITIX.DataAccess.Data.MediaCatalog;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.MediaCatalog;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using VELRITIX.Worker.MediaCatalog.ImportExportManager.CSV;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using OBROVIK.Utility.Common.AutomaticConfiguration;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using static OBROVIK.Utility.FileStorage.Models.FileType;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Models;

namespace DeviceMediaCatalog;

/// <summary>
/// Provides a class of export size list operation
/// </summary>
internal class SizeProfileExporter : MediaCatalogOperation
{
    #region Variables

    private readonly ILogger<SizeProfileExporter> _logger = IoC.Instance().Get<ILogger<SizeProfileExporter>>();
    private readonly Lazy<IFileStorage> _fileStorageLazy = IoC.Instance().GetLazy<IFileStorage>();
    private readonly Lazy<IDeviceDataAccess> _deviceDataAccessLazy = IoC.Instance().GetLazy<IDeviceDataAccess>();

    /// <summary>
    /// Device data access object
    /// </summary>
    protected IDeviceDataAccess DeviceDataAccess
        => _deviceDataAccessLazy.Value;
    IFileStorage FileStorage
        => _fileStorageLazy.Value;

    /// <summary>
    /// Friendly names given to the stored file, picked by export format.
    /// </summary>
    private const string _csvExportFileName = "export_size_list.csv";
    private const string _xmlExportFileName = "export_size_list.xml";
    private List<SizeProfileObj> sizeList;
    private readonly MediaCatalogImporter mediaCatalogImporter = new MediaCatalogImporter();
    /// <summary>
    /// Properties named here are left out of the XML export: RemoveSupportedWord returns an empty
    /// string for them, and AddExportObjectToElement skips empty keys. The CSV path does not
    /// consult this list.
    /// </summary>
    private readonly List<string> skipSizeListKey = new()
    {
        "Dimension_xSupported",
        "Dimension_ySupported",
        "Dimension_unitSupported",
    };
    #endregion Variables

    #region Constructors
    public SizeProfileExporter(
        string deviceId,
        DeviceAdaptorParams deviceAdaptorParams,
        IMediaCatalogController deviceController,
        IDeviceController deviceControllerOpenSsl,
        IMediaCatalogDataAccess mediaCatalogDataAccess,
        Action<OperationProgressState> visualInformationAction)
        : base(deviceId, deviceAdaptorParams, deviceController, deviceControllerOpenSsl, mediaCatalogDataAccess, visualInformationAction)
    {
    }
    #endregion Constructors

    #region Methods

    /// <inheritdoc />
    public override OperationExecutionResult Execute(string exportParams)
    {
        // Only null is rejected here; an empty or malformed string goes on to JSON parsing.
        if (exportParams == null)
        {
            return TaskResultHelper.GetErrorResult(SubOperationType.ExportSizeList, OperationStatusInfo.ExportFailed, "Empty export data");
        }

        List<SizeProfileItem> sizeProfileItems = new List<SizeProfileItem>();
        List<ExportSizeProfileModel> exportItems = new List<ExportSizeProfileModel>();

        ExportSizeProfileParams exportParam = JsonHelpers.CreateFromJsonString<ExportSizeProfileParams>(exportParams);        

        // An absent or empty id list means everything stored for the device is exported.
        if (exportParam.SizeProfileIds != null && exportParam.SizeProfileIds.Any())
        {
            sizeProfileItems = this.MediaCatalogDataAccess.GetSizeListsByIds(this.DeviceName, exportParam.SizeProfileIds);
        }
        else
        {
            sizeProfileItems = this.MediaCatalogDataAccess.GetSizeProfile(this.DeviceName);
        }        

        // Each stored profile becomes one export model; the three Supported values are copied even
        // though the XML path drops them.
        foreach (var sizeList in sizeProfileItems)
        {
            ExportSizeProfileModel exportItem = new ExportSizeProfileModel();

            exportItem.Size_list = sizeList.Name;
            exportItem.Dimension_x = sizeList.DimensionX;
            exportItem.Dimension_xSupported = sizeList.DimensionXSupported;
            exportItem.Dimension_y = sizeList.DimensionY;
            exportItem.Dimension_ySupported = sizeList.DimensionYSupported;
            exportItem.Dimension_unit = sizeList.DimensionUnit;
            exportItem.Dimension_unitSupported = sizeList.DimensionUnitSupported;

            exportItem.SizeProfileId = sizeList.ID;

            exportItems.Add(exportItem);
        }

        StoreFileResult export;

        // The comparison is exact and case-sensitive: only "xml" selects XML, and any other value,
        // including null or "XML", gives CSV.
        if (exportParam.FileFormat == "xml")
        {
            using (var stream = this.BuildXmlStream(exportItems))
            {
                // Result blocks until storage finishes, and the using block disposes the stream
                // only after that, so the stream is still open while it is stored.
                export = FileStorage.StoreFile(
                    new FileDescriptor
                    {
                        FileStream = stream,
                        FileType = OBROVIK.Utility.FileStorage.Models.FileType.MediaProfileExportFile,
                        FriendlyFileName = _xmlExportFileName
                    }
                ).Result;
            }
        }
        else
        {
            var exporter = new SizeListExporter(exportParam.Language);

            var stringCsvFile = exporter.Export(exportItems);

            // The text is encoded as UTF-8, and below, the encoding's preamble, the UTF-8 byte
            // order mark, is placed in front of it so the stored file starts with that mark.
            byte[] csvBytes = Encoding.UTF8.GetBytes(stringCsvFile);
            
            using (Stream csvStream = new MemoryStream(Encoding.UTF8.GetPreamble().Concat(csvBytes).ToArray()))
            {
                export = FileStorage.StoreFile(
                    new FileDescriptor
                    {
                        FileStream = csvStream,
                        FileType = OBROVIK.Utility.FileStorage.Models.FileType.MediaProfileExportFile,
                        FriendlyFileName = _csvExportFileName
                    }
                ).Result;
            }
        }

        // The stored file's unique identifier is what the caller receives in the OK result.
        return TaskResultHelper.GetOkResult(SubOperationType.ExportSizeList, export.UniqueFileIdentifier);
    }

    /// <summary>
    /// Builds a document with an XML 1.0 declaration, a DeviceMediaCatalog root and one SizeProfile
    /// child per non-null entry; a null or empty list yields an empty root. If building the
    /// checksummed stream throws, the exception is discarded and null is returned.
    /// </summary>
    public Stream BuildXmlStream(List<ExportSizeProfileModel> sizeProfileList)
    {
        XmlDocument document = new XmlDocument();
        XmlDeclaration xmlDocDeclaration = document.CreateXmlDeclaration("1.0", null, null);
        document.AppendChild(xmlDocDeclaration);

        var root = document.CreateElement("DeviceMediaCatalog");
        document.AppendChild(root);

        foreach (var list in sizeProfileList ?? new List<ExportSizeProfileModel>())
        {
            if (list != null)
            {
                XmlElement sizeProfile = document.CreateElement("SizeProfile");
                this.AddExportObjectToElement(sizeProfile, list);

                root.AppendChild(sizeProfile);
            }
        }

        try
        {
            return XmlChecksumUtility.ToStreamIncludingChecksum(document);
        }
        catch (Exception)
        {
        }
        return null;
    }

    /// <summary>
    /// Writes each public property of obj as an attribute on element. RemoveSupportedWord returns
    /// the name unchanged unless it is null or listed, so the attribute name equals the property
    /// name.
    /// </summary>
    private void AddExportObjectToElement(XmlElement element, object obj)
    {
        var props = obj.GetType().GetProperties();
        foreach (PropertyInfo prop in props)
        {
            string xKey = this.RemoveSupportedWord(prop.Name);

            if (!string.IsNullOrEmpty(xKey))
            {
                XmlAttribute atr = null;
                // If an attribute with the property's name already exists, its value is
                // overwritten rather than a second attribute being added.
                if (element.HasAttribute(prop.Name))
                {
                    atr = element.Attributes[prop.Name];
                }
                else
                {
                    atr = element.OwnerDocument.CreateAttribute(xKey);
                    element.Attributes.Append(atr);
                }

                atr.Value = this.PrepareValueString(prop.GetValue(obj, null));
            }
        }

    }

    /// <summary>
    /// Example: an int[] of 210 and 297 becomes "210,297", null becomes an empty string, and any
    /// other value uses its ToString.
    /// </summary>
    private string PrepareValueString(object obj)
    {
        if (obj == null)
            return string.Empty;
        // The check is an exact type match, so only int[] is joined; other arrays fall through to
        // ToString.
        if (obj.GetType() == typeof(int[]))
        {
            int[] intValues = (int[])obj;
            var valueString = string.Empty;
            for (int i = 0; i < intValues.Length; i++)
            {
                if (i > 0)
                {
                    valueString += ",";
                }

                valueString += intValues[i].ToString();
            }

            return valueString;
        }
        else
        {
            return obj.ToString();
        }
    }

    /// <summary>
    /// Returns the name unchanged, or an empty string for null or for a name in skipSizeListKey; no
    /// text is removed from the name.
    /// </summary>
    private string RemoveSupportedWord(string name)
    {
        string result = name;

        if (name == null)
        {
            return string.Empty;
        }

        if (skipSizeListKey.Contains(name))
        {
            return string.Empty;
        }

        return result;
    }
    #endregion Methods
}
