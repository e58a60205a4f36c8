/*
 * Exports a device's media groups to a stored file and returns that file's identifier as the
 * operation result. Execute parses JSON parameters, then loads either the listed groups or all of
 * the device's groups through the data access inherited from MediaCatalogOperation. Each group's
 * size profile, media attribute, group information and engine values are flattened into one
 * ExportMediaGroupModel row. The rows are written as XML when the requested format is exactly
 * "xml", and otherwise as UTF-8 CSV with a byte order mark, then stored under a fixed friendly
 * name. For XML, BuildXmlStream turns each row into a MediaGroup element whose attributes are
 * named after the model's public properties by reflection.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.MediaCatalog.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.MediaCatalog;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.MediaCatalog;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using VELRITIX.Worker.MediaCatalog.ImportExportManager.CSV;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.AutomaticConfiguration;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Reflection;
using System.IO;
using System.Text;

namespace DeviceMediaCatalog
{
    internal class MediaGroupExportOperation : MediaCatalogOperation
    {
        /// <summary>
        /// Every export is stored under one of these two friendly names, so exports are told apart
        /// only by the unique identifier that storage returns.
        /// </summary>
        private const string CSV_FILE_NAME = "export_media_group.csv";
        private const string XML_FILE_NAME = "export_media_group.xml";
        #region Dependencies

        protected IDeviceDataAccess DeviceDataAccess => _deviceDataAccess.Value;

        private IFileStorage FileStorage => _fileStorage.Value;

        private readonly ILogger<MediaGroupExportOperation> _logger = IoC.Instance().Get<ILogger<MediaGroupExportOperation>>();
        /// <summary>
        /// The container hands back lazy wrappers, so these services are resolved only on first use
        /// through the properties above.
        /// </summary>
        private readonly Lazy<IDeviceDataAccess> _deviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        private readonly Lazy<IFileStorage> _fileStorage = IoC.Instance().GetLazy<IFileStorage>();

        #endregion

        /// <summary>
        /// Holds no state of its own; every argument is passed straight to the base operation,
        /// which exposes DeviceName and MediaCatalogDataAccess used by Execute.
        /// </summary>
        public MediaGroupExportOperation(string deviceName, DeviceAdaptorParams deviceAdaptorParams, IMediaCatalogController mediaCatalogController, IDeviceController deviceController, IMediaCatalogDataAccess mediaCatalogDataAccess, Action<OperationProgressState> progressCallback)
            : base(deviceName, deviceAdaptorParams, mediaCatalogController, deviceController, mediaCatalogDataAccess, progressCallback)
        {
        }

        public override OperationExecutionResult Execute( string exportParams )
        {
            // Only a null argument is rejected here with an invalid-parameters error; an empty
            // string still goes on to JSON parsing.
            if ( exportParams == null ) return TaskResultHelper.GetErrorResult(
                    SubOperationType.ExportMediaProfileViaLink,
                    OperationStatusInfo.InvalidParameters,
                    "Empty export data" );

            List<MediaGroupItem> mediaGroupItems = new List<MediaGroupItem>( );
            List<ExportMediaGroupModel> exportMediaGroupModel = new List<ExportMediaGroupModel>( );
            ExportMediaGroupParams exportMediaGroupParams = JsonHelpers.CreateFromJsonString<ExportMediaGroupParams>(exportParams);
            // A null or empty id list means "export everything": all media groups of DeviceName
            // are loaded instead of a selection.
            if ( exportMediaGroupParams.MediaGroupIds != null && exportMediaGroupParams.MediaGroupIds.Any() )
            {
                mediaGroupItems = MediaCatalogDataAccess.GetMediaGroupByIds(DeviceName, exportMediaGroupParams.MediaGroupIds);
            }
            else
            {
                mediaGroupItems = MediaCatalogDataAccess.GetMediaGroup(DeviceName);
            }
            
            // Builds one row per loaded item in load order. Every item must carry non-null
            // SizeProfileSettings (with its MediaAttribute and EngineAttribute), GroupInformation
            // and Details, since each of these is dereferenced with no checks.
            foreach (var mediaGroupItem in mediaGroupItems)
            {
                var model = new ExportMediaGroupModel();
                model.MediaGroupId = mediaGroupItem.ID;
                model.MediaGroupXjmf = mediaGroupItem.Xjmf;
                model.SizeProfileAttributeSizeName = mediaGroupItem.SizeProfileSettings.Name;
                model.SizeProfileAttributeDimensionX= mediaGroupItem.SizeProfileSettings.DimensionX;
                model.SizeProfileAttributeDimensionY = mediaGroupItem.SizeProfileSettings.DimensionY;
                model.SizeProfileAttributeDimensionUnit = mediaGroupItem.SizeProfileSettings.DimensionUnit;
                model.MediaAttributeName = mediaGroupItem.SizeProfileSettings.MediaAttribute.Name;
                model.MediaAttributePaperSize = mediaGroupItem.SizeProfileSettings.MediaAttribute.PaperSize;
                model.MediaAttributeGrainDirection = mediaGroupItem.SizeProfileSettings.MediaAttribute.GrainDirection;
                model.MediaAttributeProductId = mediaGroupItem.SizeProfileSettings.MediaAttribute.ProductId;
                model.MediaAttributeFeedDirection = mediaGroupItem.SizeProfileSettings.MediaAttribute.FeedDirection;
                model.GroupInformationId = mediaGroupItem.GroupInformation.Id;
                model.GroupInformationXjmF = mediaGroupItem.GroupInformation.XjmfAttribute;
                model.GroupInformationName = mediaGroupItem.GroupInformation.Name;
                model.GroupInformationDescription = mediaGroupItem.GroupInformation.Description;
                model.GroupInformationWeight = mediaGroupItem.GroupInformation.Weight;
                model.GroupInformationColorName = mediaGroupItem.GroupInformation.ColorName;
                model.GroupInformationTabCollationOrder = mediaGroupItem.GroupInformation.TabCollationOrder;
                model.GroupInformationTabWidth = mediaGroupItem.GroupInformation.TabWidth;
                model.GroupInformationTabEdge = mediaGroupItem.GroupInformation.TabEdge;
                model.GroupInformationTabExtensionDistance = mediaGroupItem.GroupInformation.TabExtensionDistance;
                model.GroupInformationTabOffset = mediaGroupItem.GroupInformation.TabOffset;
                // Values converted with ToString here are formatted as strings before export,
                // while the others are copied as they are stored.
                model.GroupInformationTabPerBank = mediaGroupItem.GroupInformation.TabPerBank.ToString();
                model.GroupInformationTexture = mediaGroupItem.GroupInformation.Texture;
                model.GroupInformationBrightness = mediaGroupItem.GroupInformation.Brightness.ToString();
                model.GroupInformationHoleType = mediaGroupItem.GroupInformation.HoleType;
                model.GroupInformationPaperType = mediaGroupItem.GroupInformation.Type;
                // ToUpper uses the current culture, so the exported detail text can depend on the
                // culture of the running process.
                model.GroupInformationPaperTypeDetail = mediaGroupItem.GroupInformation.Details.ToUpper();
                model.GroupInformationPrintingTechnology = mediaGroupItem.GroupInformation.PrintingTechnology;
                model.GroupInformationSetCount = mediaGroupItem.GroupInformation.SetCount.ToString();
                model.GroupInformationMediaFront = mediaGroupItem.GroupInformation.MediaFrontColorProfile;
                model.GroupInformationMediaBack = mediaGroupItem.GroupInformation.MediaBackColorProfile;
                model.GroupInformationThickness = mediaGroupItem.GroupInformation.Thickness.ToString();
                model.GroupInformationInTray = mediaGroupItem.GroupInformation.InTray;
                model.GroupInformationUsBasic = mediaGroupItem.GroupInformation.UsBasicSize;
                model.GroupInformationImageableSides = mediaGroupItem.GroupInformation.ImageableSides;
                model.GroupInformationGrade = mediaGroupItem.GroupInformation.Grade;
                model.GroupInformationOpacity = mediaGroupItem.GroupInformation.Opacity;
                model.GroupInformationOpacityLevel = mediaGroupItem.GroupInformation.OpacityLevel;
                model.GroupInformationPrePrinted = mediaGroupItem.GroupInformation.PrePrinted.ToString();
                model.GroupInformationRecycledContent = mediaGroupItem.GroupInformation.PercentRecycledContent.ToString();
                model.GroupInformationFrontCoating = mediaGroupItem.GroupInformation.FrontCoating;
                model.GroupInformationBackCoating = mediaGroupItem.GroupInformation.BackCoating;
                model.GroupInformationCieTint = mediaGroupItem.GroupInformation.CieTint.ToString();
                model.GroupInformationCieWhiteness = mediaGroupItem.GroupInformation.CieLabColorA;
                model.GroupInformationFrontGloss = mediaGroupItem.GroupInformation.FrontGlossValue.ToString();
                model.GroupInformationBackGloss = mediaGroupItem.GroupInformation.BackGlossValue.ToString();
                model.GroupInformationCieLabColorL = mediaGroupItem.GroupInformation.CieLabColorL;
                model.GroupInformationCieLabColorA = mediaGroupItem.GroupInformation.CieLabColorA;
                model.GroupInformationCieLabColorB = mediaGroupItem.GroupInformation.CieLabColorB;
                model.GroupInformationMediaUnit = mediaGroupItem.GroupInformation.MediaUnit;
                model.EngineAttributeFrontAjust1 = mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontAdjust1.ToString();
                model.EngineAttributeFrontAjust2 = mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontAdjust2.ToString();
                model.EngineAttributeLeftAdjust1 = mediaGroupItem.SizeProfileSettings.EngineAttribute.LeftAdjust1.ToString();
                model.EngineAttributeLeftAdjust2 = mediaGroupItem.SizeProfileSettings.EngineAttribute.LeftAdjust2.ToString();
                model.EngineAttributeCurlCorrectFu = mediaGroupItem.SizeProfileSettings.EngineAttribute.CurlCorrect.ToString();
                model.EngineAttributeCurlCorrectFd = mediaGroupItem.SizeProfileSettings.EngineAttribute.CurlCorrectFd.ToString();
                model.EngineAttributeAirVolume = mediaGroupItem.SizeProfileSettings.EngineAttribute.AirVolume.ToString();
                model.EngineAttributeGlossAdjust = mediaGroupItem.SizeProfileSettings.EngineAttribute.GlossAdjust.ToString();
                model.EngineAttributeFrontMargin = mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontMarginAdjust;
                model.EngineAttributeBackMargin = mediaGroupItem.SizeProfileSettings.EngineAttribute.BackMarginAdjust;
                model.EngineAttributeWrinkleCorrect1 = mediaGroupItem.SizeProfileSettings.EngineAttribute.WrinkleCorrect1.ToString();
                model.EngineAttributeWrinkleCorrect2 = mediaGroupItem.SizeProfileSettings.EngineAttribute.WrinkleCorrect2.ToString();
                model.EngineAttributeTransVoltage1 = mediaGroupItem.SizeProfileSettings.EngineAttribute.TransVoltage1.ToString();
                model.EngineAttributeTransVoltage2 = mediaGroupItem.SizeProfileSettings.EngineAttribute.TransVoltage2.ToString();
                model.EngineAttributeTonerLimitMode = mediaGroupItem.SizeProfileSettings.EngineAttribute.TonerLimitMode;
                model.EngineAttributeEmbossDepth = mediaGroupItem.SizeProfileSettings.EngineAttribute.TransferPressure2;
                model.EngineAttributeLoopAdjust = mediaGroupItem.SizeProfileSettings.EngineAttribute.SkewCorrectAmount.ToString();
                model.EngineAttributeZoom1X = mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom1X;
                model.EngineAttributeZoom1Y = mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom1Y;
                model.EngineAttributeZoom2X = mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom2X;
                model.EngineAttributeZoom2Y = mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom2Y;
                model.EngineAttributeHeadDistance = mediaGroupItem.SizeProfileSettings.EngineAttribute.HeadDistance.ToString();
                model.EngineAttributeDecalDuplex = mediaGroupItem.SizeProfileSettings.EngineAttribute.DecalDuplex.ToString();
                model.EngineAttributeDecalSimplex = mediaGroupItem.SizeProfileSettings.EngineAttribute.DecalSimplexFacedown.ToString();
                model.EngineAttributeFrontColCorrect = mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontColCorrect.ToString();
                model.EngineAttributeRearColCorrect = mediaGroupItem.SizeProfileSettings.EngineAttribute.RearColCorrect.ToString();
                model.EngineAttributeDeckAdjust = mediaGroupItem.SizeProfileSettings.EngineAttribute.DeckAdjust.ToString();
                model.EngineAttributeNegativePressurePrint = mediaGroupItem.SizeProfileSettings.EngineAttribute.NegativePressurePrint.ToString();
                model.EngineAttributeNegativePressureIntermediate = mediaGroupItem.SizeProfileSettings.EngineAttribute.NegativePressureIntermediate.ToString();
                model.EngineAttributeHotAir = mediaGroupItem.SizeProfileSettings.EngineAttribute.HotAirAssistFan.ToString();
                model.EngineAttributePaperInversion = mediaGroupItem.SizeProfileSettings.EngineAttribute.PaperInversionMatch;
                exportMediaGroupModel.Add(model);
            }
            
            StoreFileResult storeFileResult;
            // Exact, case-sensitive match: "XML", "Xml" or a null format all fall through to the
            // CSV branch.
            if(exportMediaGroupParams.FileFormat == "xml")
            {
                // The stream is only disposed after StoreFile has finished, because Result blocks
                // inside the using block.
                using (var xmlStream = this.BuildXmlStream(exportMediaGroupModel))
                {
                    storeFileResult = FileStorage.StoreFile(
                        new FileDescriptor()
                        {
                            FileStream = xmlStream,
                            FileType = FileType.MediaProfileExportFile,
                            FriendlyFileName = XML_FILE_NAME
                        }
                    ).Result;
                }
            }
            else
            {
                // The language from the parameters is passed to the CSV exporter, which returns
                // the whole file as one string.
                var createdCSVfile = new MediaGroupExporter(exportMediaGroupParams.Language).Export(exportMediaGroupModel);
                var encodedCSVfile = Encoding.UTF8.GetBytes(createdCSVfile);
                // Prepends the three-byte UTF-8 byte order mark (EF BB BF) to the encoded text, so
                // the stored CSV starts with the mark and then the content.
                using (var csvStream = new MemoryStream(Encoding.UTF8.GetPreamble().Concat(encodedCSVfile).ToArray()))
                {
                    storeFileResult = FileStorage.StoreFile(
                        new FileDescriptor()
                        {
                            FileStream = csvStream,
                            FileType = FileType.MediaProfileExportFile,
                            FriendlyFileName = CSV_FILE_NAME
                        }
                    ).Result;
                }
            }

            // The unique identifier from storage is the result payload that callers use to fetch
            // the exported file.
            return TaskResultHelper.GetOkResult(SubOperationType.ExportMediaProfileViaLink, storeFileResult.UniqueFileIdentifier);
        }

        /// <summary>
        /// Builds an XML document with a version 1.0 declaration, giving no encoding or standalone
        /// value, and a DeviceMediaCatalog root holding one MediaGroup element per row. A null list
        /// yields an empty root element, and null rows are skipped.
        /// </summary>
        public Stream BuildXmlStream(List<ExportMediaGroupModel> mediaGroupList)
        {
            XmlDocument xmlDocument = new XmlDocument();
            XmlDeclaration xmldecl = xmlDocument.CreateXmlDeclaration("1.0", null, null);

            xmlDocument.AppendChild(xmldecl);

            XmlElement root = xmlDocument.CreateElement("DeviceMediaCatalog");
            xmlDocument.AppendChild(root);

            foreach ( var obj in mediaGroupList ?? new List<ExportMediaGroupModel>( ) )
            {
                if ( obj is null ) continue;

                //Create new XmlElement  
                XmlElement mediaGroupElement = xmlDocument.CreateElement( "MediaGroup" );
                AddAttributesFromObject(mediaGroupElement, obj);
                root.AppendChild(mediaGroupElement);
            }
            try 
            {
                // If conversion to a stream throws, the exception is discarded and the method
                // returns null, so the caller may receive no stream.
                return xmlDocument.ToStreamIncludingChecksum( );
            }
            catch (Exception) { }

            
            return default(Stream);
        }

        /// <summary>
        /// Copies each public property of the object into an attribute named after the property and
        /// holding its formatted value. On a fresh element nothing matches an existing attribute,
        /// so every property creates one new attribute.
        /// </summary>
        private void AddAttributesFromObject(XmlElement element, Object objToCopy)
        {
            PropertyInfo[] properties = objToCopy.GetType().GetProperties();
            foreach (PropertyInfo property in properties)
            {
                var propertyName = FormatFieldName(property.Name);
                // A property is skipped only when FormatFieldName returns an empty string, which
                // happens just for a null name.
                if (string.IsNullOrEmpty(propertyName))
                    continue;

                XmlAttribute attribute = null;
                // When an attribute with the property's name already exists, it is reused and its
                // value is overwritten instead of adding a duplicate attribute.
                if (element.HasAttribute(property.Name))
                {
                    attribute = element.Attributes[property.Name];
                }
                else
                {
                    attribute = element.OwnerDocument.CreateAttribute(propertyName);
                    element.Attributes.Append(attribute);
                }

                attribute.Value = FormatObjectValue(property.GetValue(objToCopy, null));
            }

        }
        /// <summary>
        /// Null becomes an empty string, an int array becomes a comma-separated list, and any other
        /// value uses its own ToString. For example {3, 5, 8} becomes "3,5,8".
        /// </summary>
        private string FormatObjectValue(object objectValue)
        {
            if (objectValue is null)
                return string.Empty; 
            
            // Matches only the exact type int[]; other arrays or collections fall through to
            // ToString.
            if(objectValue.GetType().Equals(typeof(int[]))) //int array
            {
                return FormatIntArrayValue((int[])objectValue);
                
            }

            return objectValue.ToString();
        }
        /// <summary>
        /// Joins the numbers with a comma before every element after the first, with no spaces: {4}
        /// gives "4", {1, 2} gives "1,2" and an empty array gives an empty string.
        /// </summary>
        private string FormatIntArrayValue(int[] value)
        {
            string temp = string.Empty;
            for (int i = 0; i < value.Length; i++)
            {
                if(i > 0)
                {
                    temp += ",";
                }
                temp += value[i];
            }
            return temp;
        }
        /// <summary>
        /// Maps a null name to an empty string and returns any other name unchanged.
        /// </summary>
        private string FormatFieldName(string fieldName)
        {
            if(fieldName is null)
                return string.Empty;
            return fieldName;
        }
    }
}
