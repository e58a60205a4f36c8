using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.MediaCatalog;
using VELRITIX.Utility.DomainModel.MediaCatalog;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using GroupInformation = VELRITIX.Utility.DomainModel.MediaCatalog.GroupInformation;
using MediaAttribute = VELRITIX.Utility.DomainModel.MediaCatalog.MediaAttribute;
using EngineAttribute = VELRITIX.Utility.DomainModel.MediaCatalog.EngineAttribute;

namespace VELRITIX.Service.MediaCatalog.Services
{
    /// <summary>
    /// Takes uploaded media group files (XML or CSV) and converts device media groups into the
    /// items kept in the database. An accepted upload is stored as XML under the name
    /// "MediaGroup.xml", the name the export and the catalog import look for; a CSV upload is
    /// rewritten as XML first. A file that holds no media group gives a null file id.
    /// </summary>
    internal sealed class MediaGroupImporter
    {
        private const string StoredFileName = "MediaGroup.xml";

        private readonly ILogger<MediaCatalogService> _logger;

        private readonly Lazy<IFileStorage> _fileStorageLazy = IoC.Instance().GetLazy<IFileStorage>();

        private IFileStorage FileStorage => _fileStorageLazy.Value;

        /// <summary>
        /// The logger may be null (the catalog importer passes none); nothing is logged then.
        /// </summary>
        public MediaGroupImporter(ILogger<MediaCatalogService> logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Reads an XML media group file; returns the stored file id, or null when the file holds
        /// no media group.
        /// </summary>
        public Task<string> ProcessMediaGroupXmlFile(IFormFile file)
        {
            return ProcessMediaGroupFile(file, ".xml");
        }

        /// <summary>
        /// Reads a CSV media group file (the layout the CSV writer of the media catalog writes)
        /// and stores it as XML; returns the stored file id, or null when it holds no media group.
        /// </summary>
        public Task<string> ProcessMediaGroupCsvFile(IFormFile file)
        {
            return ProcessMediaGroupFile(file, ".csv");
        }

        /// <summary>
        /// One item per device media group, in the same order, mapped as the media group update
        /// maps them for the database.
        /// </summary>
        public List<MediaGroupItem> GetMediaGroupList(List<MediaGroupObj> mediaGroupList)
        {
            var mediaGroupItems = new List<MediaGroupItem>();
            foreach (var mediagroup in mediaGroupList)
            {
                var mediaGroupItem = new MediaGroupItem();
                mediaGroupItem.GroupInformation = new GroupInformation();
                mediaGroupItem.SizeProfileSettings = new SizeProfileItem();
                mediaGroupItem.SizeProfileSettings.MediaAttribute = new MediaAttribute();
                mediaGroupItem.SizeProfileSettings.EngineAttribute = new EngineAttribute();
                mediaGroupItem.ID = mediagroup.MediaGroupId;
                mediaGroupItem.Xjmf = mediagroup.MediaXjmf;
                mediaGroupItem.GroupInformation.Id = mediagroup.GroupInformation.Id;
                mediaGroupItem.GroupInformation.Name = mediagroup.GroupInformation.Name;
                mediaGroupItem.GroupInformation.Description = mediagroup.GroupInformation.Description;
                mediaGroupItem.GroupInformation.Weight = mediagroup.GroupInformation.Weight.ToString();
                mediaGroupItem.GroupInformation.WeightSupported = mediagroup.GroupInformation.WeightSupported;
                mediaGroupItem.GroupInformation.ColorName = mediagroup.GroupInformation.Color_name.ToString();
                mediaGroupItem.GroupInformation.ColorNameSupported = mediagroup.GroupInformation.Color_nameSupported;
                mediaGroupItem.GroupInformation.Details = mediagroup.GroupInformation.Paper_type_detail.ToString();
                mediaGroupItem.GroupInformation.PaperTypeDetailSupported = mediagroup.GroupInformation.Paper_type_detailSupported;
                mediaGroupItem.GroupInformation.Texture = mediagroup.GroupInformation.Texture.ToString();
                mediaGroupItem.GroupInformation.TextureSupported = mediagroup.GroupInformation.TextureSupported;
                mediaGroupItem.GroupInformation.HoleType = mediagroup.GroupInformation.Hole_type.ToString();
                mediaGroupItem.GroupInformation.HoleTypeSupported = mediagroup.GroupInformation.Hole_typeSupported;
                mediaGroupItem.GroupInformation.Type = mediagroup.GroupInformation.Paper_type.ToString();
                mediaGroupItem.GroupInformation.TypeSupported = mediagroup.GroupInformation.Paper_typeSupported;
                mediaGroupItem.GroupInformation.PrePrinted = mediagroup.GroupInformation.Pre_printed;
                mediaGroupItem.GroupInformation.PrePrintedSupported = mediagroup.GroupInformation.Pre_printedSupported;
                mediaGroupItem.GroupInformation.PercentRecycledContent = mediagroup.GroupInformation.Recycled_content;
                mediaGroupItem.GroupInformation.PercentRecycledContentSupported = mediagroup.GroupInformation.Recycled_contentSupported;
                mediaGroupItem.GroupInformation.FrontCoating = mediagroup.GroupInformation.Front_coating.ToString();
                mediaGroupItem.GroupInformation.FrontCoatingSupported = mediagroup.GroupInformation.Front_coatingSupported;
                mediaGroupItem.GroupInformation.BackCoating = mediagroup.GroupInformation.Back_coating.ToString();
                mediaGroupItem.GroupInformation.BackCoatingSupported = mediagroup.GroupInformation.Back_coatingSupported;
                mediaGroupItem.GroupInformation.TabOffset = mediagroup.GroupInformation.Tab_offset.ToString();
                mediaGroupItem.GroupInformation.TabOffsetSupported = mediagroup.GroupInformation.Tab_offsetSupported;
                mediaGroupItem.GroupInformation.TabPerBank = mediagroup.GroupInformation.Tab_per_bank;
                mediaGroupItem.GroupInformation.TabPerBankSupported = mediagroup.GroupInformation.Tab_per_bankSupported;
                mediaGroupItem.GroupInformation.BrightnessSupported = mediagroup.GroupInformation.BrightnessSupported;
                mediaGroupItem.GroupInformation.Brightness = mediagroup.GroupInformation.Brightness;
                mediaGroupItem.GroupInformation.PrintingTechnology = mediagroup.GroupInformation.Printing_technology.ToString();
                mediaGroupItem.GroupInformation.PrintingTechnologySupported = mediagroup.GroupInformation.Printing_technologySupported;
                mediaGroupItem.GroupInformation.TabCollationOrder = mediagroup.GroupInformation.Tab_collation_order.ToString();
                mediaGroupItem.GroupInformation.TabCollationOrderSupported = mediagroup.GroupInformation.Tab_collation_orderSupported;
                mediaGroupItem.GroupInformation.TabWidth = mediagroup.GroupInformation.Tab_width.ToString();
                mediaGroupItem.GroupInformation.TabWidthSupported = mediagroup.GroupInformation.Tab_widthSupported;
                mediaGroupItem.GroupInformation.TabEdge = mediagroup.GroupInformation.Tab_edge.ToString();
                mediaGroupItem.GroupInformation.TabEdgeSupported = mediagroup.GroupInformation.Tab_edgeSupported;
                mediaGroupItem.GroupInformation.TabExtensionDistance = mediagroup.GroupInformation.Tab_extension_distance.ToString();
                mediaGroupItem.GroupInformation.TabExtensionDistanceSupported = mediagroup.GroupInformation.Tab_extension_distanceSupported;
                mediaGroupItem.GroupInformation.SetCount = mediagroup.GroupInformation.Set_count;
                mediaGroupItem.GroupInformation.SetCountSupported = mediagroup.GroupInformation.Set_countSupported;
                mediaGroupItem.GroupInformation.MediaFrontColorProfile = mediagroup.GroupInformation.Media_front_color_profile;
                mediaGroupItem.GroupInformation.MediaBackColorProfile = mediagroup.GroupInformation.Media_back_color_profile;
                mediaGroupItem.GroupInformation.Thickness = mediagroup.GroupInformation.Thickness;
                mediaGroupItem.GroupInformation.ThicknessSupported = mediagroup.GroupInformation.ThicknessSupported;
                mediaGroupItem.GroupInformation.InTray = mediagroup.GroupInformation.In_tray.ToString();
                mediaGroupItem.GroupInformation.InTraySupported = mediagroup.GroupInformation.In_traySupported;
                mediaGroupItem.GroupInformation.UsBasicSize = mediagroup.GroupInformation.Us_basic_size.ToString();
                mediaGroupItem.GroupInformation.UsBasicSizeSupported = mediagroup.GroupInformation.Us_basic_sizeSupported;
                mediaGroupItem.GroupInformation.ImageableSides = mediagroup.GroupInformation.Imageable_sides.ToString();
                mediaGroupItem.GroupInformation.ImageableSidesSupported = mediagroup.GroupInformation.Imageable_sidesSupported;
                mediaGroupItem.GroupInformation.Grade = mediagroup.GroupInformation.Grade.ToString();
                mediaGroupItem.GroupInformation.GradeSupported = mediagroup.GroupInformation.GradeSupported;
                mediaGroupItem.GroupInformation.Opacity = mediagroup.GroupInformation.Opacity.ToString();
                mediaGroupItem.GroupInformation.OpacitySupported = mediagroup.GroupInformation.OpacitySupported;
                mediaGroupItem.GroupInformation.OpacityLevel = mediagroup.GroupInformation.Opacity_level.ToString();
                mediaGroupItem.GroupInformation.OpacityLevelSupported = mediagroup.GroupInformation.Opacity_levelSupported;
                mediaGroupItem.GroupInformation.CieTint = mediagroup.GroupInformation.Cie_tint;
                mediaGroupItem.GroupInformation.CieTintSupported = mediagroup.GroupInformation.Cie_tintSupported;
                mediaGroupItem.GroupInformation.FrontGlossValue = mediagroup.GroupInformation.Front_gloss_value;
                mediaGroupItem.GroupInformation.FrontGlossValueSupported = mediagroup.GroupInformation.Front_gloss_valueSupported;
                mediaGroupItem.GroupInformation.BackGlossValue = mediagroup.GroupInformation.Back_gloss_value;
                mediaGroupItem.GroupInformation.BackGlossValueSupported = mediagroup.GroupInformation.Back_gloss_valueSupported;
                mediaGroupItem.GroupInformation.CieLabColorL = mediagroup.GroupInformation.Cie_lab_color_l.ToString();
                mediaGroupItem.GroupInformation.CieLabColorLSupported = mediagroup.GroupInformation.Cie_lab_color_lSupported;
                mediaGroupItem.GroupInformation.CieLabColorA = mediagroup.GroupInformation.Cie_lab_color_a.ToString();
                mediaGroupItem.GroupInformation.CieLabColorASupported = mediagroup.GroupInformation.Cie_lab_color_aSupported;
                mediaGroupItem.GroupInformation.CieLabColorB = mediagroup.GroupInformation.Cie_lab_color_b.ToString();
                mediaGroupItem.GroupInformation.CieLabColorBSupported = mediagroup.GroupInformation.Cie_lab_color_bSupported;
                mediaGroupItem.GroupInformation.MediaUnit = mediagroup.GroupInformation.Media_unit.ToString();
                mediaGroupItem.GroupInformation.MediaUnitSupported = mediagroup.GroupInformation.Media_unitSupported;
                mediaGroupItem.GroupInformation.XjmfAttribute = mediagroup.GroupInformation.Xjmf_attribute;
                mediaGroupItem.SizeProfileSettings.Name = mediagroup.SizeProfileAttribute.Size_list;
                mediaGroupItem.SizeProfileSettings.DimensionUnit = mediagroup.SizeProfileAttribute.Dimension_unit.ToString();
                mediaGroupItem.SizeProfileSettings.DimensionUnitSupported = mediagroup.SizeProfileAttribute.Dimension_unitSupported.ToString();
                mediaGroupItem.SizeProfileSettings.DimensionX = mediagroup.SizeProfileAttribute.Dimension_x.ToString();
                mediaGroupItem.SizeProfileSettings.DimensionXSupported = mediagroup.SizeProfileAttribute.Dimension_xSupported.ToString();
                mediaGroupItem.SizeProfileSettings.DimensionY = mediagroup.SizeProfileAttribute.Dimension_y.ToString();
                mediaGroupItem.SizeProfileSettings.DimensionYSupported = mediagroup.SizeProfileAttribute.Dimension_ySupported.ToString();
                mediaGroupItem.SizeProfileSettings.MediaAttribute.Name = mediagroup.MediaAttribute.Name;
                mediaGroupItem.SizeProfileSettings.MediaAttribute.PaperSize = mediagroup.MediaAttribute.Paper_size.ToString();
                mediaGroupItem.SizeProfileSettings.MediaAttribute.PaperSizeSpecified = mediagroup.MediaAttribute.Paper_sizeSpecified;
                mediaGroupItem.SizeProfileSettings.MediaAttribute.ProductId = mediagroup.MediaAttribute.Product_id;
                mediaGroupItem.SizeProfileSettings.MediaAttribute.FeedDirection = mediagroup.MediaAttribute.Feed_direction.ToString();
                mediaGroupItem.SizeProfileSettings.MediaAttribute.FeedDirectionSupported = mediagroup.MediaAttribute.Feed_directionSupported;
                mediaGroupItem.SizeProfileSettings.MediaAttribute.GrainDirection = mediagroup.MediaAttribute.Grain_direction.ToString();
                mediaGroupItem.SizeProfileSettings.MediaAttribute.GrainDirectionSupported = mediagroup.MediaAttribute.Grain_directionSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontAdjust1 = mediagroup.EngineAttribute.Front_adjust_1;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontAdjust1Supported = mediagroup.EngineAttribute.Front_adjust_1Supported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontAdjust2 = mediagroup.EngineAttribute.Front_adjust_2;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontAdjust2Supported = mediagroup.EngineAttribute.Front_adjust_2Supported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.LeftAdjust1 = mediagroup.EngineAttribute.Left_adjust_1;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.LeftAdjust1Supported = mediagroup.EngineAttribute.Left_adjust_1Supported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.LeftAdjust2 = mediagroup.EngineAttribute.Left_adjust_2;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.LeftAdjust2Supported = mediagroup.EngineAttribute.Left_adjust_2Supported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom1X = mediagroup.EngineAttribute.Zoom_1_x.ToString();
                mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom1XSupported = mediagroup.EngineAttribute.Zoom_1_xSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom1Y = mediagroup.EngineAttribute.Zoom_1_y.ToString();
                mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom1YSupported = mediagroup.EngineAttribute.Zoom_1_ySupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom2X = mediagroup.EngineAttribute.Zoom_2_x.ToString();
                mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom2XSupported = mediagroup.EngineAttribute.Zoom_2_xSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom2Y = mediagroup.EngineAttribute.Zoom_2_y.ToString();
                mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom2YSupported = mediagroup.EngineAttribute.Zoom_2_ySupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.CurlCorrect = mediagroup.EngineAttribute.Curl_correct_fu;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.CurlCorrectSupported = mediagroup.EngineAttribute.Curl_correct_fuSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.CurlCorrectFd = mediagroup.EngineAttribute.Curl_correct_fd;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.CurlCorrectFdSupported = mediagroup.EngineAttribute.Curl_correct_fdSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.AirVolume = mediagroup.EngineAttribute.Air_volume;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.AirVolumeSupported = mediagroup.EngineAttribute.Air_volumeSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.GlossAdjust = mediagroup.EngineAttribute.Gloss_adjust;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.GlossAdjustSupported = mediagroup.EngineAttribute.Gloss_adjustSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontMarginAdjust = mediagroup.EngineAttribute.Front_margine_adjust.ToString();
                mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontMarginSupported = mediagroup.EngineAttribute.Front_margine_adjustSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.BackMarginAdjust = mediagroup.EngineAttribute.Back_margine_adjust.ToString();
                mediaGroupItem.SizeProfileSettings.EngineAttribute.BackMarginAdjustSupported = mediagroup.EngineAttribute.Back_margine_adjustSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.WrinkleCorrect1 = mediagroup.EngineAttribute.Wrinkle_corrent_1;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.WrinkleCorrect1Supported = mediagroup.EngineAttribute.Wrinkle_corrent_1Supported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.WrinkleCorrect2 = mediagroup.EngineAttribute.Wrinkle_corrent_2;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.WrinkleCorrect2Supported = mediagroup.EngineAttribute.Wrinkle_corrent_2Supported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.TransVoltage1 = mediagroup.EngineAttribute.Trans_voltage_1;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.TransVoltage1Supported = mediagroup.EngineAttribute.Trans_voltage_1Supported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.TransVoltage2 = mediagroup.EngineAttribute.Trans_voltage_2;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.TransVoltage2Supported = mediagroup.EngineAttribute.Trans_voltage_2Supported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.TonerLimitMode = mediagroup.EngineAttribute.Toner_limit_mode.ToString();
                mediaGroupItem.SizeProfileSettings.EngineAttribute.TonerLimitModeSupported = mediagroup.EngineAttribute.Toner_limit_modeSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.TransferPressure2 = mediagroup.EngineAttribute.Emboss_depth.ToString();
                mediaGroupItem.SizeProfileSettings.EngineAttribute.TransferPressure2Supported = mediagroup.EngineAttribute.Emboss_depthSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.SkewCorrectAmount = mediagroup.EngineAttribute.Loop_adjust;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.SkewCorrectAmountSupported = mediagroup.EngineAttribute.Loop_adjustSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.HotAirAssistFan = mediagroup.EngineAttribute.Hotair_assist_fan;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.HotAirAssistFanSupported = mediagroup.EngineAttribute.Hotair_assist_fanSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.PaperInversionMatch = mediagroup.EngineAttribute.Paper_inversion_match.ToString();
                mediaGroupItem.SizeProfileSettings.EngineAttribute.PaperInversionMatchSupported = mediagroup.EngineAttribute.Paper_inversion_matchSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.NegativePressureIntermediate = mediagroup.EngineAttribute.Negative_pressure_intermediate;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.NegativePressureIntermediateSupported = mediagroup.EngineAttribute.Negative_pressure_intermediateSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.HeadDistance = mediagroup.EngineAttribute.Head_distance;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.HeadDistanceSupported = mediagroup.EngineAttribute.Head_distanceSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.DecalDuplex = mediagroup.EngineAttribute.Decal_duplex;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.DecalDuplexSupported = mediagroup.EngineAttribute.Decal_duplexSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.DecalSimplexFacedown = mediagroup.EngineAttribute.Decal_simplex_facedown;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.DecalSimplexFacedownSupported = mediagroup.EngineAttribute.Decal_simplex_facedownSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontColCorrect = mediagroup.EngineAttribute.Front_col_correct;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontColCorrectSupported = mediagroup.EngineAttribute.Front_col_correctSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.RearColCorrect = mediagroup.EngineAttribute.Rear_col_correct;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.RearColCorrectSupported = mediagroup.EngineAttribute.Rear_col_correctSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.DeckAdjust = mediagroup.EngineAttribute.Deck_adjust;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.DeckAdjustSupported = mediagroup.EngineAttribute.Deck_adjustSupported;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.NegativePressurePrint = mediagroup.EngineAttribute.Negative_pressure_print;
                mediaGroupItem.SizeProfileSettings.EngineAttribute.NegativePressurePrintSupported = mediagroup.EngineAttribute.Negative_pressure_printSupported;
                mediaGroupItems.Add(mediaGroupItem);
            }

            return mediaGroupItems;
        }

        /// <summary>
        /// The upload is copied to a temporary file whose extension picks the reader. It counts as
        /// a media group file when the reader accepts it and at least one group has an id (a size
        /// list read as media groups gives groups without id). The temporary files are removed
        /// afterwards.
        /// </summary>
        private async Task<string> ProcessMediaGroupFile(IFormFile file, string extension)
        {
            string uploadPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            string xmlPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                using (var uploadStream = new FileStream(uploadPath, FileMode.Create, FileAccess.Write))
                {
                    await file.CopyToAsync(uploadStream);
                }

                List<MediaGroupObj> mediaGroupList;
                if (!DocumentController.DeserializeMediaGroupFile(uploadPath, out mediaGroupList)
                    || mediaGroupList == null
                    || !mediaGroupList.Any(m => !string.IsNullOrEmpty(m.MediaGroupId)))
                {
                    _logger?.LogInformation($"File '{file.FileName}' holds no media group.");
                    return null;
                }

                string storedPath = uploadPath;
                if (DocumentController.GetFileType(uploadPath) != DocumentController.FileType.XML)
                {
                    if (!DocumentController.MediaProfileStoreToFile(DocumentController.FileType.XML, xmlPath, mediaGroupList))
                    {
                        _logger?.LogError($"Media group file '{file.FileName}' could not be written as XML.");
                        return null;
                    }

                    storedPath = xmlPath;
                }

                using (var storedStream = new FileStream(storedPath, FileMode.Open, FileAccess.Read))
                {
                    StoreFileResult result = await FileStorage.StoreFile(new FileDescriptor
                    {
                        FileStream = storedStream,
                        FileType = FileType.Xml,
                        FriendlyFileName = StoredFileName
                    });

                    return result?.UniqueFileIdentifier;
                }
            }
            finally
            {
                File.Delete(uploadPath);
                File.Delete(xmlPath);
            }
        }
    }
}
