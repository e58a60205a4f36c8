/*
 * Supplies the Firebird form of the SQL text for a media catalog store that keeps two tables,
 * "MediaGroup" and "SizeList", each keyed per device by "device_id". Each property is read-only
 * and returns a fixed string. The strings run nothing themselves: the code that reads them from a
 * QueryProvider must bind every @-prefixed parameter and execute the command. Every statement here
 * filters or fills on @deviceId, so that value must be bound for any of them. Table and column
 * names are written in double quotes, which Firebird treats as case-sensitive identifiers, so they
 * must match the table definitions letter for letter.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.MediaCatalog.Query
{
    /// <summary>
    /// Overrides QueryProvider members, so code that holds a QueryProvider gets these Firebird
    /// strings through the base type without knowing the database. It holds no fields and no state,
    /// so one instance can be shared freely. Adding a statement to the base class means adding its
    /// override here too if the base member is abstract.
    /// </summary>
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        public override string GetMediaGroup
        {
            // The getter builds no string at run time; it returns the same literal on every call,
            // so reading the property repeatedly costs nothing and cannot vary.
            get
            {
                // SELECT * returns whatever columns "MediaGroup" has, in table order, so any
                // reader that maps fields by ordinal depends on the table layout rather than on
                // this string. Mapping by column name avoids that dependency. The
                // backslash-escaped quotes in this normal C# literal produce double quotes in the
                // SQL, which keeps "MediaGroup" and "device_id" case-sensitive in Firebird.
                return "SELECT * FROM \"MediaGroup\" WHERE \"device_id\" = @deviceId";
            }
        }

        public override string GetSizeProfile
        {
            get
            {
                // As with the media group query, * ties the column set and order to the "SizeList"
                // table definition. A device with no rows yields an empty result, not an error, so
                // callers must handle zero rows.
                return "SELECT * FROM \"SizeList\" WHERE \"device_id\" = @deviceId";
            }
        }

        /// <summary>
        /// Removes every media group row of one device in a single statement. No other column is
        /// filtered, so all groups of that device are deleted, and no single group can be removed
        /// with this string.
        /// </summary>
        public override string DeleteMediaGroup
        {
            get
            {
                // When @deviceId matches no rows, Firebird deletes nothing and reports zero
                // affected rows. Nothing in this string touches "SizeList"; clearing a device
                // fully also needs DeleteSizeProfile.
                return "DELETE FROM \"MediaGroup\" WHERE \"device_id\" = @deviceId";
            }
        }

        /// <summary>
        /// Removes every "SizeList" row of one device, matching DeleteMediaGroup in scope. The two
        /// deletes are separate statements. Running them inside one transaction is the caller's
        /// responsibility if both tables must change together.
        /// </summary>
        public override string DeleteSizeProfile
        {
            get
            {
                // The filter is only "device_id", so every size profile id of the device goes at
                // once. Deleting a chosen subset would need a query like GetSizeProfileByIds with
                // DELETE.
                return "DELETE FROM \"SizeList\" WHERE \"device_id\" = @deviceId";
            }
        }

        /// <summary>
        /// Inserts one "SizeList" row. The caller binds nine parameters, one for each listed
        /// column, and each call adds one row. The string adds no uniqueness check, so any
        /// duplicate handling comes from the table's keys or from the caller.
        /// </summary>
        public override string InsertSizeProfile
        {
            get
            {
                // Values bind to columns by position inside the parentheses: @deviceId fills
                // "device_id", @sizeProfileId fills "size_profile_id", and so on. Moving a column
                // without moving its parameter puts data in the wrong column. The flag columns
                // here end in "_supported", while the matching columns in "MediaGroup" end in
                // "_supp", so the two tables cannot share one list of names.
                return "INSERT INTO \"SizeList\" (\"device_id\", \"size_profile_id\", \"size_list_name\", \"dimension_unit\", \"dimension_unit_supported\", \"dimension_x\", \"dimension_x_supported\", \"dimension_y\", \"dimension_y_supported\") VALUES(@deviceId, @sizeProfileId, @sizeListName, @dimensionUnit, @dimensionUnitSupported, @dimensionX, @dimensionXSupported, @dimensionY, @dimensionYSupported)";
            }
        }

        /// <summary>
        /// Inserts one "MediaGroup" row for a device with every stored attribute in a single
        /// statement. Most attributes come as a pair: a value column and a column ending in "_supp"
        /// that is filled from a parameter ending in "Supported". Size data ("size_list_name",
        /// "dimension_unit", "dimension_x", "dimension_y" and their flags) is written here as well
        /// as to "SizeList". Every parameter in the VALUES list must be bound before execution,
        /// even where the value is empty, since each placeholder is part of the statement.
        /// </summary>
        public override string InsertMediaGroup
        {
            get
            {
                // A verbatim string is used so the long column list can span lines; inside it a
                // doubled quote stands for one double quote in the SQL. The line breaks and
                // indentation become part of the text, and Firebird treats them as ordinary
                // whitespace. Columns and parameters pair strictly by position, not by name. For
                // example, the fifth column "media_group_name" takes the fifth value @name, and
                // the late column "name" takes @mediaAttributeName. "brightness_supp" is listed
                // before "brightness", and the values follow the same order: @brightnessSupported,
                // then @brightness. Any column added, removed or reordered needs the same change
                // at the same place in the VALUES list, or later values shift into the wrong
                // columns. A mismatch in the number of columns and values makes Firebird reject
                // the statement.
                return @"INSERT INTO ""MediaGroup"" (""device_id"",
                                                                                ""media_group_id"",
                                                                                ""xjmf"",
                                                                                ""media_group_information_id"",
                                                                                ""media_group_name"",
                                                                                ""description"",
                                                                                ""weight"",
                                                                                ""weight_supp"",
                                                                                ""texture"",
                                                                                ""texture_supp"",
                                                                                ""type"",
                                                                                ""paper_type_supp"",
                                                                                ""details"",
                                                                                ""paper_type_detail_supp"",
                                                                                ""front_coating"",
                                                                                ""front_coating_supp"",
                                                                                ""back_coating"",
                                                                                ""back_coating_supp"",
                                                                                ""preprinted"",
                                                                                ""pre_printed_supp"",
                                                                                ""hole_type"",
                                                                                ""hole_type_supp"",
                                                                                ""percent_recycled_content"",
                                                                                ""recycled_content_supp"",
                                                                                ""color_name"",
                                                                                ""color_name_supp"",
                                                                                ""tab_offset"",
                                                                                ""tab_offset_supp"",
                                                                                ""tab_per_bank"",
                                                                                ""tab_per_bank_supp"",
                                                                                ""size_list_name"",
                                                                                ""dimension_unit"",
                                                                                ""dimension_unit_supp"",
                                                                                ""dimension_x"",
                                                                                ""dimension_x_supp"",
                                                                                ""dimension_y"",
                                                                                ""dimension_y_supp"",
                                                                                ""feed_direction"",
                                                                                ""feed_direction_supp"",
                                                                                ""grain_direction"",
                                                                                ""grain_direction_supp"",
                                                                                ""front_adjust_1"",
                                                                                ""front_adjust_1_supp"",
                                                                                ""front_adjust_2"",
                                                                                ""front_adjust_2_supp"",
                                                                                ""left_adjust_1"",
                                                                                ""left_adjust_1_supp"",
                                                                                ""left_adjust_2"",
                                                                                ""left_adjust_2_supp"",
                                                                                ""zoom_x_1"",
                                                                                ""zoom_1_x_supp"",
                                                                                ""zoom_x_2"",
                                                                                ""zoom_2_x_supp"",
                                                                                ""zoom_y_1"",
                                                                                ""zoom_1_y_supp"",
                                                                                ""zoom_y_2"",
                                                                                ""zoom_2_y_supp"",
                                                                                ""curl_correct"",
                                                                                ""curl_correct_fu_supp"",
                                                                                ""curl_correct_fd"",
                                                                                ""curl_correct_fd_supp"",
                                                                                ""air_volume"",
                                                                                ""air_volume_supp"",
                                                                                ""gloss_adjust"",
                                                                                ""gloss_adjust_supp"",
                                                                                ""front_margin_adjust"",
                                                                                ""front_margin_adjust_supp"",
                                                                                ""back_margin_adjust"",
                                                                                ""back_margine_adjust_supp"",
                                                                                ""wrinkle_correct_1"",
                                                                                ""wrinkle_corrent_1_supp"",
                                                                                ""wrinkle_correct_2"",
                                                                                ""wrinkle_corrent_2_supp"",
                                                                                ""trans_voltage_1"",
                                                                                ""trans_voltage_1_supp"",
                                                                                ""trans_voltage_2"",
                                                                                ""trans_voltage_2_supp"",
                                                                                ""toner_limit_mode"",
                                                                                ""toner_limit_mode_supp"",
                                                                                ""transfer_pressure_2"",
                                                                                ""emboss_depth_supp"",
                                                                                ""skew_correct_amount"",
                                                                                ""loop_adjust_supp"",
                                                                                ""hotair_assist_fan"",
                                                                                ""hotair_assist_fan_supp"",
                                                                                ""paper_inversion_match"",
                                                                                ""paper_inversion_match_supp"",
                                                                                ""head_distance"",
                                                                                ""head_distance_supp"",
                                                                                ""decal_duplex"",
                                                                                ""decal_duplex_supp"",
                                                                                ""decal_simplex_facedown"",
                                                                                ""decal_simplex_facedown_supp"",
                                                                                ""front_col_correct"",
                                                                                ""front_col_correct_supp"",
                                                                                ""rear_col_correct"",
                                                                                ""rear_col_correct_supp"",
                                                                                ""deck_adjust"",
                                                                                ""deck_adjust_supp"",
                                                                                ""neg_pressure_print"",
                                                                                ""neg_pressure_print_supp"",
                                                                                ""neg_pressure_intermediate"",
                                                                                ""neg_pressure_intermediate_supp"",
                                                                                ""brightness_supp"",
                                                                                ""brightness"",
                                                                                ""printing_technology"",
                                                                                ""printing_technology_supp"",
                                                                                ""tab_collation_order"",
                                                                                ""tab_collation_order_supp"",
                                                                                ""tab_width"",
                                                                                ""tab_width_supp"",
                                                                                ""tab_edge"",
                                                                                ""tab_edge_supp"",
                                                                                ""tab_extension_distance"",
                                                                                ""tab_extension_distance_supp"",
                                                                                ""set_count"",
                                                                                ""set_count_supp"",
                                                                                ""media_front_color_profile"",
                                                                                ""media_back_color_profile"",
                                                                                ""thickness"",
                                                                                ""thickness_supp"",
                                                                                ""in_tray"",
                                                                                ""in_tray_supp"",
                                                                                ""us_basic_size"",
                                                                                ""us_basic_size_supp"",
                                                                                ""imageable_sides"",
                                                                                ""imageable_sides_supp"",
                                                                                ""grade"",
                                                                                ""grade_supp"",
                                                                                ""opacity"",
                                                                                ""opacity_supp"",
                                                                                ""opacity_level"",
                                                                                ""opacity_level_supp"",
                                                                                ""cie_tint"",
                                                                                ""cie_tint_supp"",
                                                                                ""front_gloss_value"",
                                                                                ""front_gloss_value_supp"",
                                                                                ""back_gloss_value"",
                                                                                ""back_gloss_value_supp"",
                                                                                ""cie_lab_color_l"",
                                                                                ""cie_lab_color_l_supp"",
                                                                                ""cie_lab_color_a"",
                                                                                ""cie_lab_color_a_supp"",
                                                                                ""cie_lab_color_b"",
                                                                                ""cie_lab_color_b_supp"",
                                                                                ""media_unit"",
                                                                                ""media_unit_supp"",
                                                                                ""xjmf_attribute"",
                                                                                ""name"",
                                                                                ""paper_size"",
                                                                                ""paper_size_specified"",
                                                                                ""product_id"") 
                                                                        VALUES(@deviceId, 
                                                                                @mediaGroupId, 
                                                                                @xjmf,
                                                                                @groupInformationId,
                                                                                @name,
                                                                                @description,
                                                                                @weight,
                                                                                @weightSupported,
                                                                                @texture,
                                                                                @textureSupported,
                                                                                @type,
                                                                                @typeSupported,
                                                                                @details,
                                                                                @detailsSupported,
                                                                                @frontCoating,
                                                                                @frontCoatingSupported,
                                                                                @backCoating,
                                                                                @backCoatingSupported,
                                                                                @prePrinted,
                                                                                @prePrintedSupported,
                                                                                @holeType,
                                                                                @holeTypeSupported,
                                                                                @percentRecycledContent,
                                                                                @percentRecycledContentSupported,
                                                                                @colorName,
                                                                                @colorNameSupported,
                                                                                @tabOffset,
                                                                                @tabOffsetSupported,
                                                                                @tabPerBank,
                                                                                @tabPerBankSupported,
                                                                                @sizeListName,
                                                                                @dimensionUnit,
                                                                                @dimensionUnitSupported,
                                                                                @dimensionX,
                                                                                @dimensionXSupported,
                                                                                @dimensionY,
                                                                                @dimensionYSupported,
                                                                                @feedDirection,
                                                                                @feedDirectionSupported,
                                                                                @grainDirection,
                                                                                @grainDirectionSupported,
                                                                                @frontAdjust1,
                                                                                @frontAdjust1Supported,
                                                                                @frontAdjust2,
                                                                                @frontAdjust2Supported,
                                                                                @leftAdjust1,
                                                                                @leftAdjust1Supported,
                                                                                @leftAdjust2,
                                                                                @leftAdjust2Supported,
                                                                                @zoom1X,
                                                                                @zoom1XSupported,
                                                                                @zoom2X,
                                                                                @zoom2XSupported,
                                                                                @zoom1Y, 
                                                                                @zoom1YSupported,
                                                                                @zoom2Y,
                                                                                @zoom2YSupported,
                                                                                @curlCorrect,
                                                                                @curlCorrectSupported,
                                                                                @curlCorrectFd,
                                                                                @curlCorrectFdSupported,
                                                                                @airVolume,
                                                                                @airVolumeSupported,
                                                                                @glossAdjust,
                                                                                @glossAdjustSupported,
                                                                                @frontMarginAdjust,
                                                                                @frontMarginSupported,
                                                                                @backMarginAdjust,
                                                                                @backMarginAdjustSupported,
                                                                                @wrinkleCorrect1,
                                                                                @wrinkleCorrect1Supported,
                                                                                @wrinkleCorrect2,
                                                                                @wrinkleCorrect2Supported,
                                                                                @transVoltage1,
                                                                                @transVoltage1Supported,
                                                                                @transVoltage2,
                                                                                @transVoltage2Supported,
                                                                                @tonerLimitMode,
                                                                                @tonerLimitModeSupported,
                                                                                @transferPressure2,
                                                                                @transferPressure2Supported,
                                                                                @skewCorrectAmount,
                                                                                @skewCorrectAmountSupported,
                                                                                @hotAirAssistFan,
                                                                                @hotAirAssistFanSupported,
                                                                                @paperInversionMatch,
                                                                                @paperInversionMatchSupported,
                                                                                @headDistance,
                                                                                @headDistanceSupported,
                                                                                @decalDuplex,
                                                                                @decalDuplexSupported,
                                                                                @decalSimplexFacedown,
                                                                                @decalSimplexFacedownSupported,
                                                                                @frontColCorrect,
                                                                                @frontColCorrectSupported,
                                                                                @rearColCorrect,
                                                                                @rearColCorrectSupported,
                                                                                @deckAdjust,
                                                                                @deckAdjustSupported,
                                                                                @negativePressurePrint,
                                                                                @negativePressurePrintSupported,
                                                                                @negativePressureIntermediate,
                                                                                @negativePressureIntermediateSupported,
                                                                                @brightnessSupported,
                                                                                @brightness,
                                                                                @printingTechnology,
                                                                                @printingTechnologySupported,
                                                                                @tabCollationOrder,
                                                                                @tabCollationOrderSupported,
                                                                                @tabWidth,
                                                                                @tabWidthSupported,
                                                                                @tabEdge,
                                                                                @tabEdgeSupported,
                                                                                @tabExtensionDistance,
                                                                                @tabExtensionDistanceSupported,
                                                                                @setCount,
                                                                                @setCountSupported,
                                                                                @mediaFrontColorProfile,
                                                                                @mediaBackColorProfile,
                                                                                @thickness,
                                                                                @thicknessSupported,
                                                                                @inTray,
                                                                                @inTraySupported,
                                                                                @usBasicSize,
                                                                                @usBasicSizeSupported,
                                                                                @imageableSides,
                                                                                @imageableSidesSupported,
                                                                                @grade,
                                                                                @gradeSupported,
                                                                                @opacity,
                                                                                @opacitySupported,
                                                                                @opacityLevel,
                                                                                @opacityLevelSupported,
                                                                                @cieTint,
                                                                                @cieTintSupported,
                                                                                @frontGlossValue,
                                                                                @frontGlossValueSupported,
                                                                                @backGlossValue,
                                                                                @backGlossValueSupported,
                                                                                @cieLabColorL,
                                                                                @cieLabColorLSupported,
                                                                                @cieLabColorA,
                                                                                @cieLabColorASupported,
                                                                                @cieLabColorB,
                                                                                @cieLabColorBSupported,
                                                                                @mediaUnit,
                                                                                @mediaUnitSupported,
                                                                                @xjmfAttribute,
                                                                                @mediaAttributeName,
                                                                                @paperSize,
                                                                                @paperSizeSpecified,
                                                                                @productId)";
            }
        }

        public override string GetSizeProfileByIds
        {
            get
            {
                // The IN list holds a single placeholder, @sizeProfileIds. The rows returned
                // therefore depend entirely on what the caller binds to that one placeholder or
                // substitutes for it before execution. The string itself neither expands nor
                // splits a list. Ids with no matching row add nothing to the result.
                return "SELECT * FROM \"SizeList\" WHERE \"device_id\" = @deviceId AND \"size_profile_id\" IN (@sizeProfileIds)";
            }
        }

        public override string GetMediaGroupByIds
        {
            get
            {
                // The device filter is combined with AND, so a group id belonging to a different
                // device yields no row. As in the size profile query, @mediaGroupIds is one
                // placeholder inside IN, and the caller decides what it holds when the command
                // runs. SELECT * returns the full "MediaGroup" row in table column order.
                return "SELECT * FROM \"MediaGroup\" WHERE \"device_id\" = @deviceId AND \"media_group_id\" IN (@mediaGroupIds)";
            }
        }
}
}
