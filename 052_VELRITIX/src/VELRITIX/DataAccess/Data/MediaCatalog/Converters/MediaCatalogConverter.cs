/*
 * Turns rows from an ADO.NET IDataReader into media catalog domain objects. It builds two kinds of
 * object: flat size profile items, and media group items whose single row carries group
 * information, a size profile, and that profile's media and engine attributes. Each public method
 * moves the reader to the end of its current result set, builds one object per row and returns
 * them in row order in a new list. Text and flag columns are read through the GetStringNullable
 * and GetBooleanNullable extensions, while numeric columns are read directly with GetInt32 and
 * GetOrdinal. The class holds no state, so each call depends only on the reader it is given.
 */
using VELRITIX.Utility.DomainModel.MediaCatalog;
using OBROVIK.DataAccess.DbController.Extensions;
using System.Collections.Generic;
using System.Data;

namespace VELRITIX.DataAccess.Data.MediaCatalog.Converters
{
    /// <summary>
    /// Static mapping helpers with no fields, so calls share nothing and can run on different
    /// readers independently.
    /// </summary>
    public static class MediaCatalogConverter
    {
        /// <summary>
        /// Reads every remaining row of the current result set into a SizeProfileItem and returns
        /// them in the order the reader yields them. A reader with no rows left gives an empty list
        /// rather than null. The caller keeps ownership of the reader: it is neither closed nor
        /// moved to a next result set here.
        /// </summary>
        public static List<SizeProfileItem> GetSizeProfile(IDataReader dataReader)
        {
            // A new list on each call, so callers never share the returned collection.
            List<SizeProfileItem> sizelist = new List<SizeProfileItem>();
            // Read advances before any column is touched. The first row is therefore only
            // reachable if the caller has not already called Read, or that row is skipped.
            while (dataReader.Read())
            {
                SizeProfileItem item = new SizeProfileItem();

                // Columns are looked up by name, so the query may return them in any order, but
                // each named column must exist in the result set.
                item.ID = dataReader.GetStringNullable("size_profile_id");
                item.Name = dataReader.GetStringNullable("size_list_name");
                item.DimensionUnit = dataReader.GetStringNullable("dimension_unit");
                // Support flags in this method are kept as strings and read from columns ending in
                // _supported. GetMediaGroup reads the same properties from columns ending in
                // _supp, so each method needs its own query shape.
                item.DimensionUnitSupported = dataReader.GetStringNullable("dimension_unit_supported");
                item.DimensionX = dataReader.GetStringNullable("dimension_x");
                item.DimensionXSupported = dataReader.GetStringNullable("dimension_x_supported");
                item.DimensionY = dataReader.GetStringNullable("dimension_y");
                item.DimensionYSupported = dataReader.GetStringNullable("dimension_y_supported");

                // Only the dimension fields are filled. MediaAttribute and EngineAttribute are not
                // assigned here and keep whatever SizeProfileItem gives them by default.
                sizelist.Add(item);
            }
            // Returned after the reader has reported no more rows, so the reader is left at the
            // end of this result set.
            return sizelist;
        }

        /// <summary>
        /// Maps each remaining row into a MediaGroupItem, in reader order. The same row carries the
        /// group fields, the group information, the size profile and its media and engine attribute
        /// fields together. An exhausted reader yields an empty list, and the reader is not closed
        /// here.
        /// </summary>
        public static List<MediaGroupItem> GetMediaGroup(IDataReader dataReader)
        {
            List<MediaGroupItem> groupList = new List<MediaGroupItem>();
            while (dataReader.Read())
            {
                // A fresh item and fresh nested objects are built per row, so no two list entries
                // share a GroupInformation, SizeProfileItem or attribute object.
                MediaGroupItem item = new MediaGroupItem();
                // These four nested objects must exist before the assignments below dereference
                // them. Moving any mapping line above its creation would raise a
                // NullReferenceException.
                item.SizeProfileSettings = new SizeProfileItem();
                item.GroupInformation = new GroupInformation();
                item.SizeProfileSettings.MediaAttribute = new MediaAttribute();
                item.SizeProfileSettings.EngineAttribute = new EngineAttribute();

                // Group identity and the XJMF text are kept as strings exactly as the reader
                // extension returns them.
                item.ID = dataReader.GetStringNullable("media_group_id");
                item.Xjmf = dataReader.GetStringNullable("xjmf");
                item.GroupInformation.Id = dataReader.GetStringNullable("media_group_information_id");
                item.GroupInformation.Name = dataReader.GetStringNullable("media_group_name");
                item.GroupInformation.Description = dataReader.GetStringNullable("description");
                item.GroupInformation.Weight = dataReader.GetStringNullable("weight");
                // Group information pairs most values with a boolean support flag read through
                // GetBooleanNullable. The size profile dimension flags further down stay strings.
                item.GroupInformation.WeightSupported = dataReader.GetBooleanNullable("weight_supp");
                item.GroupInformation.Texture = dataReader.GetStringNullable("texture");
                item.GroupInformation.TextureSupported = dataReader.GetBooleanNullable("texture_supp");
                item.GroupInformation.Type = dataReader.GetStringNullable("type");
                item.GroupInformation.TypeSupported = dataReader.GetBooleanNullable("paper_type_supp");
                item.GroupInformation.Details = dataReader.GetStringNullable("details");
                item.GroupInformation.PaperTypeDetailSupported = dataReader.GetBooleanNullable("paper_type_detail_supp");
                item.GroupInformation.FrontCoating = dataReader.GetStringNullable("front_coating");
                item.GroupInformation.FrontCoatingSupported = dataReader.GetBooleanNullable("front_coating_supp");
                item.GroupInformation.BackCoating = dataReader.GetStringNullable("back_coating");
                item.GroupInformation.BackCoatingSupported = dataReader.GetBooleanNullable("back_coating_supp");

                // Read with GetInt32 rather than a nullable extension. The preprinted column is
                // therefore expected to hold a non-null value the reader can return as Int32 in
                // every row. The same precondition applies to every GetInt32 call in this method.
                item.GroupInformation.PrePrinted = dataReader.GetInt32(dataReader.GetOrdinal("preprinted"));
                
                item.GroupInformation.PrePrintedSupported = dataReader.GetBooleanNullable("pre_printed_supp");
                item.GroupInformation.HoleType = dataReader.GetStringNullable("hole_type");
                item.GroupInformation.HoleTypeSupported = dataReader.GetBooleanNullable("hole_type_supp");
                // Declared only as the out target for the TryParse below.
                int percentRecycled;
                // Percent recycled arrives as text and is parsed as a plain integer, falling back
                // to 0 when parsing fails. For example, "35" gives 35, while "35.5", an empty
                // string or null all give 0. A stored 0 and an unparseable value therefore look
                // the same afterwards.
                item.GroupInformation.PercentRecycledContent = int.TryParse(dataReader.GetStringNullable("percent_recycled_content"), out percentRecycled) ? percentRecycled : 0;
                item.GroupInformation.PercentRecycledContentSupported = dataReader.GetBooleanNullable("recycled_content_supp");
                item.GroupInformation.ColorName = dataReader.GetStringNullable("color_name");
                item.GroupInformation.ColorNameSupported = dataReader.GetBooleanNullable("color_name_supp");
                item.GroupInformation.TabOffset = dataReader.GetStringNullable("tab_offset");
                item.GroupInformation.TabOffsetSupported = dataReader.GetBooleanNullable("tab_offset_supp");

                // Tabs per bank, brightness, set count, thickness, tint and gloss values are whole
                // numbers read by ordinal. GetOrdinal is resolved again on every row rather than
                // cached once per call.
                item.GroupInformation.TabPerBank = dataReader.GetInt32(dataReader.GetOrdinal("tab_per_bank"));

                item.GroupInformation.TabPerBankSupported = dataReader.GetBooleanNullable("tab_per_bank_supp");
                item.GroupInformation.BrightnessSupported = dataReader.GetBooleanNullable("brightness_supp");

                item.GroupInformation.Brightness = dataReader.GetInt32(dataReader.GetOrdinal("brightness"));

                item.GroupInformation.PrintingTechnology = dataReader.GetStringNullable("printing_technology");
                item.GroupInformation.PrintingTechnologySupported = dataReader.GetBooleanNullable("printing_technology_supp");
                item.GroupInformation.TabCollationOrder = dataReader.GetStringNullable("tab_collation_order");
                item.GroupInformation.TabCollationOrderSupported = dataReader.GetBooleanNullable("tab_collation_order_supp");
                item.GroupInformation.TabWidth = dataReader.GetStringNullable("tab_width");
                item.GroupInformation.TabWidthSupported = dataReader.GetBooleanNullable("tab_width_supp");
                item.GroupInformation.TabEdge = dataReader.GetStringNullable("tab_edge");
                item.GroupInformation.TabEdgeSupported = dataReader.GetBooleanNullable("tab_edge_supp");
                item.GroupInformation.TabExtensionDistance = dataReader.GetStringNullable("tab_extension_distance");
                item.GroupInformation.TabExtensionDistanceSupported = dataReader.GetBooleanNullable("tab_extension_distance_supp");

                item.GroupInformation.SetCount = dataReader.GetInt32(dataReader.GetOrdinal("set_count"));

                item.GroupInformation.SetCountSupported = dataReader.GetBooleanNullable("set_count_supp");
                item.GroupInformation.MediaFrontColorProfile = dataReader.GetStringNullable("media_front_color_profile");
                item.GroupInformation.MediaBackColorProfile = dataReader.GetStringNullable("media_back_color_profile");

                // Thickness is held as an Int32, so the column must hold an integer value the
                // reader can return with GetInt32, not text.
                item.GroupInformation.Thickness = dataReader.GetInt32(dataReader.GetOrdinal("thickness"));

                item.GroupInformation.ThicknessSupported = dataReader.GetBooleanNullable("thickness_supp");
                item.GroupInformation.InTray = dataReader.GetStringNullable("in_tray");
                item.GroupInformation.InTraySupported = dataReader.GetBooleanNullable("in_tray_supp");
                item.GroupInformation.UsBasicSize = dataReader.GetStringNullable("us_basic_size");
                item.GroupInformation.UsBasicSizeSupported = dataReader.GetBooleanNullable("us_basic_size_supp");
                item.GroupInformation.ImageableSides = dataReader.GetStringNullable("imageable_sides");
                item.GroupInformation.ImageableSidesSupported = dataReader.GetBooleanNullable("imageable_sides_supp");
                item.GroupInformation.Grade = dataReader.GetStringNullable("grade");
                item.GroupInformation.GradeSupported = dataReader.GetBooleanNullable("grade_supp");
                item.GroupInformation.Opacity = dataReader.GetStringNullable("opacity");
                item.GroupInformation.OpacitySupported = dataReader.GetBooleanNullable("opacity_supp");
                item.GroupInformation.OpacityLevel = dataReader.GetStringNullable("opacity_level");
                item.GroupInformation.OpacityLevelSupported = dataReader.GetBooleanNullable("opacity_level_supp");

                // The CIE tint is numeric, while the CIE Lab components below are kept as strings.
                // Only tint and the two gloss values go through GetInt32.
                item.GroupInformation.CieTint = dataReader.GetInt32(dataReader.GetOrdinal("cie_tint"));

                item.GroupInformation.CieTintSupported = dataReader.GetBooleanNullable("cie_tint_supp");

                item.GroupInformation.FrontGlossValue = dataReader.GetInt32(dataReader.GetOrdinal("front_gloss_value"));

                item.GroupInformation.FrontGlossValueSupported = dataReader.GetBooleanNullable("front_gloss_value_supp");

                item.GroupInformation.BackGlossValue = dataReader.GetInt32(dataReader.GetOrdinal("back_gloss_value"));

                item.GroupInformation.BackGlossValueSupported = dataReader.GetBooleanNullable("back_gloss_value_supp");
                item.GroupInformation.CieLabColorL = dataReader.GetStringNullable("cie_lab_color_l");
                item.GroupInformation.CieLabColorLSupported = dataReader.GetBooleanNullable("cie_lab_color_l_supp");
                item.GroupInformation.CieLabColorA = dataReader.GetStringNullable("cie_lab_color_a");
                item.GroupInformation.CieLabColorASupported = dataReader.GetBooleanNullable("cie_lab_color_a_supp");
                item.GroupInformation.CieLabColorB = dataReader.GetStringNullable("cie_lab_color_b");
                item.GroupInformation.CieLabColorBSupported = dataReader.GetBooleanNullable("cie_lab_color_b_supp");
                item.GroupInformation.MediaUnit = dataReader.GetStringNullable("media_unit");
                item.GroupInformation.MediaUnitSupported = dataReader.GetBooleanNullable("media_unit_supp");
                // The XJMF attribute text has no matching support flag, unlike most group
                // information fields.
                item.GroupInformation.XjmfAttribute = dataReader.GetStringNullable("xjmf_attribute");

                // The size profile fields come from the same row as the group. No size_profile_id
                // column is read, so SizeProfileSettings.ID is not assigned by this method.
                item.SizeProfileSettings.Name = dataReader.GetStringNullable("size_list_name");
                item.SizeProfileSettings.DimensionUnit = dataReader.GetStringNullable("dimension_unit");
                // As in GetSizeProfile, these dimension support values are stored as strings, but
                // they come from the _supp spelling of the column names.
                item.SizeProfileSettings.DimensionUnitSupported = dataReader.GetStringNullable("dimension_unit_supp");
                item.SizeProfileSettings.DimensionX = dataReader.GetStringNullable("dimension_x");
                item.SizeProfileSettings.DimensionXSupported = dataReader.GetStringNullable("dimension_x_supp");
                item.SizeProfileSettings.DimensionY = dataReader.GetStringNullable("dimension_y");
                item.SizeProfileSettings.DimensionYSupported = dataReader.GetStringNullable("dimension_y_supp");
                // Media attributes read a column called name, separate from size_list_name and
                // media_group_name, so the query has to return all three under distinct names.
                item.SizeProfileSettings.MediaAttribute.Name = dataReader.GetStringNullable("name");
                item.SizeProfileSettings.MediaAttribute.PaperSize = dataReader.GetStringNullable("paper_size");
                // This flag is named Specified rather than Supported and comes from
                // paper_size_specified.
                item.SizeProfileSettings.MediaAttribute.PaperSizeSpecified = dataReader.GetBooleanNullable("paper_size_specified");
                item.SizeProfileSettings.MediaAttribute.ProductId = dataReader.GetStringNullable("product_id");
                item.SizeProfileSettings.MediaAttribute.FeedDirection = dataReader.GetStringNullable("feed_direction");
                item.SizeProfileSettings.MediaAttribute.FeedDirectionSupported = dataReader.GetBooleanNullable("feed_direction_supp");
                item.SizeProfileSettings.MediaAttribute.GrainDirection = dataReader.GetStringNullable("grain_direction");
                item.SizeProfileSettings.MediaAttribute.GrainDirectionSupported = dataReader.GetBooleanNullable("grain_direction_supp");

                // Engine adjustment values such as the front and left adjustments are integers
                // read by ordinal, each followed by its boolean support flag.
                item.SizeProfileSettings.EngineAttribute.FrontAdjust1 = dataReader.GetInt32(dataReader.GetOrdinal("front_adjust_1"));

                item.SizeProfileSettings.EngineAttribute.FrontAdjust1Supported = dataReader.GetBooleanNullable("front_adjust_1_supp");

                item.SizeProfileSettings.EngineAttribute.FrontAdjust2 = dataReader.GetInt32(dataReader.GetOrdinal("front_adjust_2"));

                item.SizeProfileSettings.EngineAttribute.FrontAdjust2Supported = dataReader.GetBooleanNullable("front_adjust_2_supp");
                item.SizeProfileSettings.EngineAttribute.LeftAdjust1 = dataReader.GetInt32(dataReader.GetOrdinal("left_adjust_1"));

                item.SizeProfileSettings.EngineAttribute.LeftAdjust1Supported = dataReader.GetBooleanNullable("left_adjust_1_supp");
                item.SizeProfileSettings.EngineAttribute.LeftAdjust2 = dataReader.GetInt32(dataReader.GetOrdinal("left_adjust_2"));

                item.SizeProfileSettings.EngineAttribute.LeftAdjust2Supported = dataReader.GetBooleanNullable("left_adjust_2_supp");
                // The zoom values are strings. Their value columns are spelled zoom_x_1 and so on,
                // while their flag columns are spelled zoom_1_x_supp. Both spellings must be
                // present in the result set.
                item.SizeProfileSettings.EngineAttribute.Zoom1X = dataReader.GetStringNullable("zoom_x_1");
                item.SizeProfileSettings.EngineAttribute.Zoom1XSupported = dataReader.GetBooleanNullable("zoom_1_x_supp");
                item.SizeProfileSettings.EngineAttribute.Zoom2X = dataReader.GetStringNullable("zoom_x_2");
                item.SizeProfileSettings.EngineAttribute.Zoom2XSupported = dataReader.GetBooleanNullable("zoom_2_x_supp");
                item.SizeProfileSettings.EngineAttribute.Zoom1Y = dataReader.GetStringNullable("zoom_y_1");
                item.SizeProfileSettings.EngineAttribute.Zoom1YSupported = dataReader.GetBooleanNullable("zoom_1_y_supp");
                item.SizeProfileSettings.EngineAttribute.Zoom2Y = dataReader.GetStringNullable("zoom_y_2");
                item.SizeProfileSettings.EngineAttribute.Zoom2YSupported = dataReader.GetBooleanNullable("zoom_2_y_supp");
                // Curl correction reads two integer columns. The CurlCorrect flag comes from
                // curl_correct_fu_supp, alongside curl_correct_fd and its own flag.
                item.SizeProfileSettings.EngineAttribute.CurlCorrect = dataReader.GetInt32(dataReader.GetOrdinal("curl_correct"));
                item.SizeProfileSettings.EngineAttribute.CurlCorrectSupported = dataReader.GetBooleanNullable("curl_correct_fu_supp");
                item.SizeProfileSettings.EngineAttribute.CurlCorrectFd = dataReader.GetInt32(dataReader.GetOrdinal("curl_correct_fd"));
                item.SizeProfileSettings.EngineAttribute.CurlCorrectFdSupported = dataReader.GetBooleanNullable("curl_correct_fd_supp");

                item.SizeProfileSettings.EngineAttribute.AirVolume = dataReader.GetInt32(dataReader.GetOrdinal("air_volume"));
                
                item.SizeProfileSettings.EngineAttribute.AirVolumeSupported = dataReader.GetBooleanNullable("air_volume_supp");

                item.SizeProfileSettings.EngineAttribute.GlossAdjust = dataReader.GetInt32(dataReader.GetOrdinal("gloss_adjust"));

                item.SizeProfileSettings.EngineAttribute.GlossAdjustSupported = dataReader.GetBooleanNullable("gloss_adjust_supp");
                // Margin adjustments are strings, unlike the integer adjustments around them. The
                // property and column names for the front flag do not follow the same pattern as
                // the value.
                item.SizeProfileSettings.EngineAttribute.FrontMarginAdjust = dataReader.GetStringNullable("front_margin_adjust");
                item.SizeProfileSettings.EngineAttribute.FrontMarginSupported = dataReader.GetBooleanNullable("front_margin_adjust_supp");
                item.SizeProfileSettings.EngineAttribute.BackMarginAdjust = dataReader.GetStringNullable("back_margin_adjust");
                item.SizeProfileSettings.EngineAttribute.BackMarginAdjustSupported = dataReader.GetBooleanNullable("back_margine_adjust_supp");
                // Property names and column names are matched exactly as written in each call.
                // Renaming a database column means editing the string here, since nothing else
                // maps them.
                item.SizeProfileSettings.EngineAttribute.WrinkleCorrect1 = dataReader.GetInt32(dataReader.GetOrdinal("wrinkle_correct_1"));

                item.SizeProfileSettings.EngineAttribute.WrinkleCorrect1Supported = dataReader.GetBooleanNullable("wrinkle_corrent_1_supp");
                item.SizeProfileSettings.EngineAttribute.WrinkleCorrect2 = dataReader.GetInt32(dataReader.GetOrdinal("wrinkle_correct_2"));

                item.SizeProfileSettings.EngineAttribute.WrinkleCorrect2Supported = dataReader.GetBooleanNullable("wrinkle_corrent_2_supp");
                item.SizeProfileSettings.EngineAttribute.TransVoltage1 = dataReader.GetInt32(dataReader.GetOrdinal("trans_voltage_1"));

                item.SizeProfileSettings.EngineAttribute.TransVoltage1Supported = dataReader.GetBooleanNullable("trans_voltage_1_supp");
                item.SizeProfileSettings.EngineAttribute.TransVoltage2 = dataReader.GetInt32(dataReader.GetOrdinal("trans_voltage_2"));
                
                item.SizeProfileSettings.EngineAttribute.TransVoltage2Supported = dataReader.GetBooleanNullable("trans_voltage_2_supp");
                // Toner limit mode and transfer pressure are kept as text. Each flag is read from
                // the column name given in its own call.
                item.SizeProfileSettings.EngineAttribute.TonerLimitMode = dataReader.GetStringNullable("toner_limit_mode");
                item.SizeProfileSettings.EngineAttribute.TonerLimitModeSupported = dataReader.GetBooleanNullable("toner_limit_mode_supp");
                item.SizeProfileSettings.EngineAttribute.TransferPressure2 = dataReader.GetStringNullable("transfer_pressure_2");
                item.SizeProfileSettings.EngineAttribute.TransferPressure2Supported = dataReader.GetBooleanNullable("emboss_depth_supp");
                item.SizeProfileSettings.EngineAttribute.SkewCorrectAmount = dataReader.GetInt32(dataReader.GetOrdinal("skew_correct_amount"));

                item.SizeProfileSettings.EngineAttribute.SkewCorrectAmountSupported = dataReader.GetBooleanNullable("loop_adjust_supp");

                // Hot air assist fan, head distance and the decal settings are integers, so their
                // columns must hold non-null values in every row.
                item.SizeProfileSettings.EngineAttribute.HotAirAssistFan = dataReader.GetInt32(dataReader.GetOrdinal("hotair_assist_fan")); 
                
                item.SizeProfileSettings.EngineAttribute.HotAirAssistFanSupported = dataReader.GetBooleanNullable("hotair_assist_fan_supp");
                item.SizeProfileSettings.EngineAttribute.PaperInversionMatch = dataReader.GetStringNullable("paper_inversion_match");
                item.SizeProfileSettings.EngineAttribute.PaperInversionMatchSupported = dataReader.GetBooleanNullable("paper_inversion_match_supp");
                item.SizeProfileSettings.EngineAttribute.HeadDistance = dataReader.GetInt32(dataReader.GetOrdinal("head_distance"));

                item.SizeProfileSettings.EngineAttribute.HeadDistanceSupported = dataReader.GetBooleanNullable("head_distance_supp");
                item.SizeProfileSettings.EngineAttribute.DecalDuplex = dataReader.GetInt32(dataReader.GetOrdinal("decal_duplex"));

                item.SizeProfileSettings.EngineAttribute.DecalDuplexSupported = dataReader.GetBooleanNullable("decal_duplex_supp");
                // From here to the end of the row, each integer engine value is followed directly
                // by its support flag. All of them come from the same row as the group.
                item.SizeProfileSettings.EngineAttribute.DecalSimplexFacedown = dataReader.GetInt32(dataReader.GetOrdinal("decal_simplex_facedown"));
                item.SizeProfileSettings.EngineAttribute.DecalSimplexFacedownSupported = dataReader.GetBooleanNullable("decal_simplex_facedown_supp");
                item.SizeProfileSettings.EngineAttribute.FrontColCorrect = dataReader.GetInt32(dataReader.GetOrdinal("front_col_correct"));
                item.SizeProfileSettings.EngineAttribute.FrontColCorrectSupported = dataReader.GetBooleanNullable("front_col_correct_supp");
                item.SizeProfileSettings.EngineAttribute.RearColCorrect = dataReader.GetInt32(dataReader.GetOrdinal("rear_col_correct"));
                item.SizeProfileSettings.EngineAttribute.RearColCorrectSupported = dataReader.GetBooleanNullable("rear_col_correct_supp");
                item.SizeProfileSettings.EngineAttribute.DeckAdjust = dataReader.GetInt32(dataReader.GetOrdinal("deck_adjust"));
                item.SizeProfileSettings.EngineAttribute.DeckAdjustSupported = dataReader.GetBooleanNullable("deck_adjust_supp");
                // The negative pressure values are read from columns abbreviated to neg_pressure.
                // They are the last fields mapped before the item is added.
                item.SizeProfileSettings.EngineAttribute.NegativePressurePrint = dataReader.GetInt32(dataReader.GetOrdinal("neg_pressure_print"));
                item.SizeProfileSettings.EngineAttribute.NegativePressurePrintSupported = dataReader.GetBooleanNullable("neg_pressure_print_supp");
                item.SizeProfileSettings.EngineAttribute.NegativePressureIntermediate = dataReader.GetInt32(dataReader.GetOrdinal("neg_pressure_intermediate"));
                item.SizeProfileSettings.EngineAttribute.NegativePressureIntermediateSupported = dataReader.GetBooleanNullable("neg_pressure_intermediate_supp");

                // The item is added only after every column has been read. If any read throws, the
                // row is not added, and the partly built list is not returned because the
                // exception leaves the method.
                groupList.Add(item);
            }
            // The list holds one item per row read, in the same order the reader returned them.
            return groupList;
        }
    }
}
