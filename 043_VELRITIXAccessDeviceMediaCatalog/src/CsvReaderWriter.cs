/*
 * Converts lists of media group and size profile objects to and from comma-separated text files.
 * Media groups use a fixed column set from GetMediaGroupHeaders. MediaProfileStoreToFile writes
 * one quoted row per group in that column order, writing "-" for empty text and an empty field for
 * any value whose Supported or Specified flag is false. DeserializeMediaGroupFile maps each column
 * back by header name and sets those flags again. Size profiles take their columns by reflection
 * from the writable properties of SizeProfileAttribute; SizeProfileStoreToFile writes them
 * unquoted, and DeserializeSizeProfileFile reads a file only after IsMediaProfileFormattedFile has
 * counted its dimension headers. All members are static and share no state besides a lazily
 * resolved logger; readers report any exception by returning false, while writers rethrow
 * IOException and return false for other exceptions.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace VELRITIX.AccessDevice.MediaCatalog
{
    /// <summary>
    /// CsvReaderWriter class.
    /// </summary>
    public class CsvReaderWriter
    {
        /// <summary>
        /// GetMediaGroupHeaders method to get media group headers.
        /// </summary>
        /// <param name="mediaGroupObj">mediaGroupObj</param>
        /// <returns>Returns media group headers list.</returns>
        public static List<string> GetMediaGroupHeaders(MediaGroupObj mediaGroupObj)
        {
            // Builds the column names in the exact order in which MediaProfileStoreToFile appends
            // values to each row: 2 top-level names, 4 size profile, 5 media attribute, 40 group
            // information and 31 engine attribute names, 82 in all. The names do not depend on the
            // argument's field values, so every row of a file shares this header. A change here
            // must stay in step with the writer's append order and with the reader's name tests,
            // or values end up under the wrong headers.
            List<string> mediaGroupHeadersList = new List<string>()
            {
                "MediaGroupId",
                "MediaGroupXjmf",
            };

            _ = mediaGroupObj.SizeProfileAttribute;
            // These four columns carry SizeProfileAttribute's Size_list, Dimension_x, Dimension_y
            // and Dimension_unit, in that order in both the writer and the reader.
            mediaGroupHeadersList.Add("SizeProfileAttributeSizeName");
            mediaGroupHeadersList.Add("SizeProfileAttributeDimensionX");
            mediaGroupHeadersList.Add("SizeProfileAttributeDimensionY");
            mediaGroupHeadersList.Add("SizeProfileAttributeDimensionUnit");

            // Media Attribute.
            _ = mediaGroupObj.MediaAttribute;
            // ProductId sits after GrainDirection and before FeedDirection, matching the writer's
            // append order. The reader's else-if chain tests ProductId before PaperSize, but it
            // matches by name, so the order of its tests need not follow the column order.
            mediaGroupHeadersList.Add("MediaAttributeName");
            mediaGroupHeadersList.Add("MediaAttributePaperSize");
            mediaGroupHeadersList.Add("MediaAttributeGrainDirection");
            mediaGroupHeadersList.Add("MediaAttributeProductId");
            mediaGroupHeadersList.Add("MediaAttributeFeedDirection");

            _ = mediaGroupObj.GroupInformation;
            // The reader tests for these exact spellings, including the mixed-case XjmF, and
            // string.Contains is ordinal and case-sensitive, so renaming a header here alone would
            // leave that column unread.
            mediaGroupHeadersList.Add("GroupInformationId");
            mediaGroupHeadersList.Add("GroupInformationXjmF");
            mediaGroupHeadersList.Add("GroupInformationName");
            mediaGroupHeadersList.Add("GroupInformationDescription");
            mediaGroupHeadersList.Add("GroupInformationWeight");
            mediaGroupHeadersList.Add("GroupInformationColorName");
            mediaGroupHeadersList.Add("GroupInformationTabCollationOrder");
            mediaGroupHeadersList.Add("GroupInformationTabWidth");
            mediaGroupHeadersList.Add("GroupInformationTabEdge");
            mediaGroupHeadersList.Add("GroupInformationTabExtensionDistance");
            mediaGroupHeadersList.Add("GroupInformationTabOffset");
            mediaGroupHeadersList.Add("GroupInformationTabPerBank");
            mediaGroupHeadersList.Add("GroupInformationTexture");
            mediaGroupHeadersList.Add("GroupInformationBrightness");
            mediaGroupHeadersList.Add("GroupInformationHoleType");
            // GroupInformationPaperType is a prefix of the next name,
            // GroupInformationPaperTypeDetail. The reader therefore excludes the longer name
            // explicitly when it tests for the shorter one. Opacity and OpacityLevel further down
            // form the same pair and get the same guard.
            mediaGroupHeadersList.Add("GroupInformationPaperType");
            mediaGroupHeadersList.Add("GroupInformationPaperTypeDetail");
            mediaGroupHeadersList.Add("GroupInformationPrintingTechnology");
            mediaGroupHeadersList.Add("GroupInformationSetCount");
            mediaGroupHeadersList.Add("GroupInformationMediaFront");
            mediaGroupHeadersList.Add("GroupInformationMediaBack");
            mediaGroupHeadersList.Add("GroupInformationThickness");
            mediaGroupHeadersList.Add("GroupInformationInTray");
            mediaGroupHeadersList.Add("GroupInformationUsBasic");
            mediaGroupHeadersList.Add("GroupInformationImageableSides");
            mediaGroupHeadersList.Add("GroupInformationGrade");
            mediaGroupHeadersList.Add("GroupInformationOpacity");
            mediaGroupHeadersList.Add("GroupInformationOpacityLevel");
            mediaGroupHeadersList.Add("GroupInformationPrePrinted");
            mediaGroupHeadersList.Add("GroupInformationRecycledContent");
            mediaGroupHeadersList.Add("GroupInformationFrontCoating");
            mediaGroupHeadersList.Add("GroupInformationBackCoating");
            mediaGroupHeadersList.Add("GroupInformationCieTint");
            mediaGroupHeadersList.Add("GroupInformationCieWhiteness");
            mediaGroupHeadersList.Add("GroupInformationFrontGloss");
            mediaGroupHeadersList.Add("GroupInformationBackGloss");
            mediaGroupHeadersList.Add("GroupInformationCieLabColorL");
            mediaGroupHeadersList.Add("GroupInformationCieLabColorA");
            mediaGroupHeadersList.Add("GroupInformationCieLabColorB");
            mediaGroupHeadersList.Add("GroupInformationMediaUnit");

            _ = mediaGroupObj.EngineAttribute;
            // The reader tests for these exact spellings, including FrontAjust, so renaming one
            // here without changing the matching test in DeserializeMediaGroupFile would leave
            // that engine column unread.
            mediaGroupHeadersList.Add("EngineAttributeFrontAjust1");
            mediaGroupHeadersList.Add("EngineAttributeFrontAjust2");
            mediaGroupHeadersList.Add("EngineAttributeLeftAdjust1");
            mediaGroupHeadersList.Add("EngineAttributeLeftAdjust2");
            mediaGroupHeadersList.Add("EngineAttributeCurlCorrectFu");
            mediaGroupHeadersList.Add("EngineAttributeCurlCorrectFd");
            mediaGroupHeadersList.Add("EngineAttributeAirVolume");
            mediaGroupHeadersList.Add("EngineAttributeGlossAdjust");
            mediaGroupHeadersList.Add("EngineAttributeFrontMargin");
            mediaGroupHeadersList.Add("EngineAttributeBackMargin");
            mediaGroupHeadersList.Add("EngineAttributeWrinkleCorrect1");
            mediaGroupHeadersList.Add("EngineAttributeWrinkleCorrect2");
            mediaGroupHeadersList.Add("EngineAttributeTransVoltage1");
            mediaGroupHeadersList.Add("EngineAttributeTransVoltage2");
            mediaGroupHeadersList.Add("EngineAttributeTonerLimitMode");
            mediaGroupHeadersList.Add("EngineAttributeEmbossDepth");
            mediaGroupHeadersList.Add("EngineAttributeLoopAdjust");
            mediaGroupHeadersList.Add("EngineAttributeZoom1X");
            mediaGroupHeadersList.Add("EngineAttributeZoom1Y");
            mediaGroupHeadersList.Add("EngineAttributeZoom2X");
            mediaGroupHeadersList.Add("EngineAttributeZoom2Y");
            mediaGroupHeadersList.Add("EngineAttributeHeadDistance");
            mediaGroupHeadersList.Add("EngineAttributeDecalDuplex");
            mediaGroupHeadersList.Add("EngineAttributeDecalSimplex");
            mediaGroupHeadersList.Add("EngineAttributeFrontColCorrect");
            mediaGroupHeadersList.Add("EngineAttributeRearColCorrect");
            mediaGroupHeadersList.Add("EngineAttributeDeckAdjust");
            mediaGroupHeadersList.Add("EngineAttributeNegativePressurePrint");
            mediaGroupHeadersList.Add("EngineAttributeNegativePressureIntermediate");
            mediaGroupHeadersList.Add("EngineAttributeHotAir");
            mediaGroupHeadersList.Add("EngineAttributePaperInversion");

            return mediaGroupHeadersList;
        }

        /// <summary>
        /// Reads the value of the lazy field below. Only the catch block in
        /// DeserializeMediaGroupFile uses this property, so a run without exceptions never forces
        /// the logger to be created.
        /// </summary>
        private static ILogger<CsvReaderWriter> Logger => logger.Value;

        /// <summary>
        /// Obtained from IoC.Instance() when the class is first initialized. As with any Lazy, the
        /// logger itself is produced on the first Value read and cached for all later reads.
        /// </summary>
        private static readonly Lazy<ILogger<CsvReaderWriter>> logger = IoC.Instance().GetLazy<ILogger<CsvReaderWriter>>();

        /// <summary>
        /// Reverses ConvertToDashIfEmpty. The writer stores null or empty text as "-", and this
        /// returns an empty string for exactly that field, so both null and empty originals read
        /// back as empty. Any other text passes through unchanged. CompareTo is a culture-sensitive
        /// comparison. Callers pass field text that has already had its quote marks removed and is
        /// never null.
        /// </summary>
        private static string ConvertIfDash(string value)
        {
            if (value.CompareTo("-") == 0)
            {
                return string.Empty;
            }
            return value;
        }

        /// <summary>
        /// DeserializeMediaGroupFile method to Deserialize media group file.
        /// </summary>
        /// <param name="path">Media group file path.</param>
        /// <param name="_deserializedMediaGroupListObj">Media group object.</param>
        /// <returns>Return deserialized list object status.</returns>
        public static bool DeserializeMediaGroupFile(string path, out List<MediaGroupObj> _deserializedMediaGroupListObj)
        {
            // Reads the first line as the header, then builds one MediaGroupObj per remaining line
            // by matching each field's header against known column names. Returns true when the
            // whole file was read. On any exception it logs and returns false, and the out list
            // keeps the groups added before the failure. Rows come back in file order, which is
            // the reverse of the list order MediaProfileStoreToFile was given.
            List<string> csvHeadersList = new List<string>();
            // Assigned before the try so the caller always receives a non-null list, even when
            // opening the file fails.
            _deserializedMediaGroupListObj = new List<MediaGroupObj>();
            try
            {
                // A missing file or bad path throws from the StreamReader constructor, and the
                // catch below reports it as false. StreamReader detects the UTF-8 byte order mark
                // the writer emits, so that mark never reaches the first header name.
                using (var reader = new StreamReader(path))
                {
                    // Header cells are split on commas only and keep the quote marks the writer
                    // put around them, so a cell reads "MediaGroupId" with its quotes. The name
                    // tests below use Contains, which still finds the name inside the quotes. An
                    // empty file makes ReadLine return null, and the resulting
                    // NullReferenceException ends in the catch.
                    string[] readerheaders = reader.ReadLine().Split(',');
                    foreach (string header in readerheaders)
                    {
                        csvHeadersList.Add(header);
                    }

                    // EndOfStream turns true right after the last line is read, so the newline the
                    // writer puts after its final row does not produce an extra empty group.
                    while (!reader.EndOfStream)
                    {
                        // Each line is split on every comma with no regard for quoting. A value's
                        // text must therefore contain no comma, or its pieces land in the
                        // following columns.
                        string[] readerData = reader.ReadLine().Split(',');
                        // Every nested part is created up front so the branches below can assign
                        // into it. A row that leaves a whole part blank still yields non-null
                        // parts, which the writer reads without null checks.
                        MediaGroupObj mediaGroupObj = new MediaGroupObj();
                        mediaGroupObj.SizeProfileAttribute = new();
                        mediaGroupObj.MediaAttribute = new();
                        mediaGroupObj.GroupInformation = new();
                        mediaGroupObj.EngineAttribute = new();

                        // The loop runs over the header count, so each data row must have at least
                        // that many fields. A shorter row, including a blank line, makes
                        // readerData[readerDataIndex] throw IndexOutOfRangeException, which stops
                        // the whole read with false. Extra trailing fields are ignored.
                        for (int readerDataIndex = 0; readerDataIndex < readerheaders.Length; readerDataIndex++)
                        {
                            // A field that is empty after splitting, such as one between two
                            // adjacent commas, leaves its property at the default and its flag
                            // false. The writer always emits quoted fields, so its empty values
                            // arrive as two quote marks and pass this test; the inner
                            // IsNullOrEmpty checks catch them after the quotes are removed.
                            if (!string.IsNullOrEmpty(readerData[readerDataIndex]))
                            {
                                // Removes every quote mark in the field, not only the outer pair:
                                // a field of "A4" in quotes becomes A4, and two bare quote marks
                                // become an empty string.
                                string rowData = readerData[readerDataIndex].Replace("\"", string.Empty);
                                // Each header passes through three separate blocks: this chain for
                                // the top-level, size and media fields, a lone test for
                                // GroupInformationId, and a chain for the rest. Apart from the two
                                // guarded pairs, no known name contains another, so each known
                                // column sets one property. An unknown header matches nothing, and
                                // its field is dropped.
                                if (csvHeadersList[readerDataIndex].Contains("MediaGroupId"))
                                {
                                    // Text fields go through ConvertIfDash, so the "-" the writer
                                    // uses for null or empty text comes back as an empty string,
                                    // never as null.
                                    mediaGroupObj.MediaGroupId = ConvertIfDash(rowData);
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("MediaGroupXjmf"))
                                {
                                    // The MediaGroupXjmf column fills the MediaXjmf property, the
                                    // same property the writer reads for the second column.
                                    mediaGroupObj.MediaXjmf = ConvertIfDash(rowData);
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("SizeProfileAttributeSizeName"))
                                {
                                    // The SizeName column maps to the Size_list property, kept as
                                    // text apart from the dash conversion.
                                    mediaGroupObj.SizeProfileAttribute.Size_list = ConvertIfDash(rowData);
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("SizeProfileAttributeDimensionX"))
                                {
                                    // This inner check only affects fields that held nothing but
                                    // quote marks. The outer test has already rejected fields that
                                    // were empty before quote removal.
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // double.Parse uses the invariant culture, and so does the
                                        // writer's ToString, so the value reads back as written
                                        // under any culture. Setting
                                        // Dimension_xSupported is what makes the writer emit this
                                        // value again rather than an empty field.
                                        mediaGroupObj.SizeProfileAttribute.Dimension_x = double.Parse(rowData, CultureInfo.InvariantCulture);
                                        mediaGroupObj.SizeProfileAttribute.Dimension_xSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("SizeProfileAttributeDimensionY"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // Parsed the same way as Dimension_x: text such as 210.5
                                        // reads as 210.5 whatever the thread culture. A malformed
                                        // number throws FormatException, which ends the read of
                                        // the whole file with false.
                                        mediaGroupObj.SizeProfileAttribute.Dimension_y = double.Parse(rowData, CultureInfo.InvariantCulture);
                                        mediaGroupObj.SizeProfileAttribute.Dimension_ySupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("SizeProfileAttributeDimensionUnit"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // Enum.Parse with ignoreCase true accepts the member name
                                        // the writer produced with ToString, in any letter case,
                                        // and also accepts a plain number. A name that is not a
                                        // member of MEDIA_PROFILE_DIMENSION_UNIT_TYPE throws
                                        // ArgumentException, and the whole read returns false.
                                        mediaGroupObj.SizeProfileAttribute.Dimension_unit = (MEDIA_PROFILE_DIMENSION_UNIT_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_DIMENSION_UNIT_TYPE), rowData, true);
                                        mediaGroupObj.SizeProfileAttribute.Dimension_unitSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("MediaAttributeName"))
                                {
                                    mediaGroupObj.MediaAttribute.Name = ConvertIfDash(rowData);
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("MediaAttributeProductId"))
                                {
                                    // The writer writes Product_id without the dash conversion. A
                                    // null id therefore arrives as two quote marks, becomes an
                                    // empty string after quote removal, and is stored here as
                                    // empty text.
                                    mediaGroupObj.MediaAttribute.Product_id = ConvertIfDash(rowData);
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("MediaAttributePaperSize"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // Paper size sets Paper_sizeSpecified rather than a
                                        // Supported flag. The writer checks that same Specified
                                        // flag before it emits the value.
                                        mediaGroupObj.MediaAttribute.Paper_size = (MEDIA_PROFILE_PAPER_SIZE_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_PAPER_SIZE_TYPE), rowData, true);
                                        mediaGroupObj.MediaAttribute.Paper_sizeSpecified = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("MediaAttributeGrainDirection"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.MediaAttribute.Grain_direction = (MEDIA_PROFILE_GRAIN_DIRECTION_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_GRAIN_DIRECTION_TYPE), rowData, true);
                                        mediaGroupObj.MediaAttribute.Grain_directionSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("MediaAttributeFeedDirection"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.MediaAttribute.Feed_direction = (MEDIA_PROFILE_FEED_DIRECTION_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_FEED_DIRECTION_TYPE), rowData, true);
                                        mediaGroupObj.MediaAttribute.Feed_directionSupported = true;
                                    }
                                }

                                // This test stands alone rather than in an else-if. After it
                                // matches, the chain below is still evaluated, but none of the
                                // names tested there occurs inside GroupInformationId, so nothing
                                // else is set.
                                if (csvHeadersList[readerDataIndex].Contains("GroupInformationId"))
                                {
                                    mediaGroupObj.GroupInformation.Id = ConvertIfDash(rowData);
                                }

                                // Starts the chain for the remaining group and engine columns. It
                                // also runs for every header already handled above, which has no
                                // effect because none of those names contains any string tested
                                // here.
                                if (csvHeadersList[readerDataIndex].Contains("GroupInformationName"))
                                {
                                    mediaGroupObj.GroupInformation.Name = ConvertIfDash(rowData);
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationXjmF"))
                                {
                                    // Matches the mixed-case XjmF spelling from
                                    // GetMediaGroupHeaders. A header spelled with a lowercase f
                                    // would not match and would be dropped, because Contains is
                                    // case-sensitive.
                                    mediaGroupObj.GroupInformation.Xjmf_attribute = ConvertIfDash(rowData);
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationDescription"))
                                {
                                    mediaGroupObj.GroupInformation.Description = ConvertIfDash(rowData);
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationColorName"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // Enum columns follow one pattern: a case-insensitive
                                        // parse of the member name, then setting the Supported
                                        // flag that the writer later checks before writing the
                                        // value back out.
                                        mediaGroupObj.GroupInformation.Color_name = (MEDIA_PROFILE_COLOR_NAME_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_COLOR_NAME_TYPE), rowData, true);
                                        mediaGroupObj.GroupInformation.Color_nameSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationWeight"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // Integer fields use int.Parse with the current culture,
                                        // as the writer uses int.ToString without a culture. A
                                        // value with a fraction, such as 80.5, throws
                                        // FormatException and fails the whole read.
                                        mediaGroupObj.GroupInformation.Weight = int.Parse(rowData);
                                        mediaGroupObj.GroupInformation.WeightSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationTabCollationOrder"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Tab_collation_order = (MEDIA_PROFILE_TAB_ORDER_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_TAB_ORDER_TYPE), rowData, true);
                                        mediaGroupObj.GroupInformation.Tab_collation_orderSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationTabWidth"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // Tab_width is a double parsed with the invariant culture.
                                        // The writer formats it the same way, so 12.7 survives a
                                        // round trip unchanged.
                                        mediaGroupObj.GroupInformation.Tab_width = double.Parse(rowData, CultureInfo.InvariantCulture);
                                        mediaGroupObj.GroupInformation.Tab_widthSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationTabEdge"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Tab_edge = (MEDIA_PROFILE_TAB_EDGE_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_TAB_EDGE_TYPE), rowData, true);
                                        mediaGroupObj.GroupInformation.Tab_edgeSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationTabExtensionDistance"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Tab_extension_distance = double.Parse(rowData, CultureInfo.InvariantCulture);
                                        mediaGroupObj.GroupInformation.Tab_extension_distanceSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationTabOffset"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Tab_offset = double.Parse(rowData, CultureInfo.InvariantCulture);
                                        mediaGroupObj.GroupInformation.Tab_offsetSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationTabPerBank"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // Tab_per_bank is an integer column, parsed like Weight
                                        // and marked Supported only when a value is present.
                                        mediaGroupObj.GroupInformation.Tab_per_bank = int.Parse(rowData);
                                        mediaGroupObj.GroupInformation.Tab_per_bankSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationTexture"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Texture = (MEDIA_PROFILE_TEXTURE_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_TEXTURE_TYPE), rowData, true);
                                        mediaGroupObj.GroupInformation.TextureSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationBrightness"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Brightness = int.Parse(rowData);
                                        mediaGroupObj.GroupInformation.BrightnessSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationHoleType"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Hole_type = (MEDIA_PROFILE_HOLE_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_HOLE_TYPE), rowData, true);
                                        mediaGroupObj.GroupInformation.Hole_typeSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationPaperType") && !csvHeadersList[readerDataIndex].Contains("GroupInformationPaperTypeDetail"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // Reached only for the plain PaperType column. A
                                        // GroupInformationPaperTypeDetail header contains the
                                        // shorter name and would satisfy the Contains test, so the
                                        // condition above excludes it; otherwise a detail value
                                        // would be parsed as MEDIA_PROFILE_PAPER_TYPE and the
                                        // detail branch would never run.
                                        mediaGroupObj.GroupInformation.Paper_type = (MEDIA_PROFILE_PAPER_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_PAPER_TYPE), rowData, true);
                                        mediaGroupObj.GroupInformation.Paper_typeSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationPaperTypeDetail"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // Detail values parse into their own enum type,
                                        // MEDIA_PROFILE_PAPER_DETAIL_TYPE, and set a separate
                                        // Supported flag.
                                        mediaGroupObj.GroupInformation.Paper_type_detail = (MEDIA_PROFILE_PAPER_DETAIL_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_PAPER_DETAIL_TYPE), rowData, true);
                                        mediaGroupObj.GroupInformation.Paper_type_detailSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationPrintingTechnology"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Printing_technology = (MEDIA_PROFILE_PRINTING_TECHNOLOGY_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_PRINTING_TECHNOLOGY_TYPE), rowData, true);
                                        mediaGroupObj.GroupInformation.Printing_technologySupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationSetCount"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Set_count = int.Parse(rowData);
                                        mediaGroupObj.GroupInformation.Set_countSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationMediaFront"))
                                {
                                    // Colour profile names are plain text, mapped through
                                    // ConvertIfDash like the other text fields. The MediaFront and
                                    // MediaBack columns feed the front and back color profile
                                    // properties.
                                    mediaGroupObj.GroupInformation.Media_front_color_profile = ConvertIfDash(rowData);
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationMediaBack"))
                                {
                                    mediaGroupObj.GroupInformation.Media_back_color_profile = ConvertIfDash(rowData);
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationThickness"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // Thickness is read as an integer, so this column must
                                        // hold whole numbers.
                                        mediaGroupObj.GroupInformation.Thickness = int.Parse(rowData);
                                        mediaGroupObj.GroupInformation.ThicknessSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationInTray"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.In_tray = (MEDIA_PROFILE_IN_TRAY_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_IN_TRAY_TYPE), rowData, true);
                                        mediaGroupObj.GroupInformation.In_traySupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationUsBasic"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // The UsBasic column fills Us_basic_size through its own
                                        // enum type.
                                        mediaGroupObj.GroupInformation.Us_basic_size = (MEDIA_PROFILE_US_BASIC_SIZE_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_US_BASIC_SIZE_TYPE), rowData, true);
                                        mediaGroupObj.GroupInformation.Us_basic_sizeSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationImageableSides"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Imageable_sides = (MEDIA_PROFILE_IMAGEABLE_SIDE_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_IMAGEABLE_SIDE_TYPE), rowData, true);
                                        mediaGroupObj.GroupInformation.Imageable_sidesSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationGrade"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Grade = (MEDIA_PROFILE_GRADE_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_GRADE_TYPE), rowData, true);
                                        mediaGroupObj.GroupInformation.GradeSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationOpacity") && !csvHeadersList[readerDataIndex].Contains("GroupInformationOpacityLevel"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // Uses the same guard as PaperType. A
                                        // GroupInformationOpacityLevel header contains
                                        // GroupInformationOpacity and is excluded above, so its
                                        // decimal value goes to Opacity_level instead of failing
                                        // an enum parse.
                                        mediaGroupObj.GroupInformation.Opacity = (MEDIA_PROFILE_OPACITY_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_OPACITY_TYPE), rowData, true);
                                        mediaGroupObj.GroupInformation.OpacitySupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationOpacityLevel"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // Opacity_level is a double parsed with the invariant
                                        // culture, while Opacity above is an enum.
                                        mediaGroupObj.GroupInformation.Opacity_level = double.Parse(rowData, CultureInfo.InvariantCulture);
                                        mediaGroupObj.GroupInformation.Opacity_levelSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationPrePrinted"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Pre_printed = int.Parse(rowData);
                                        mediaGroupObj.GroupInformation.Pre_printedSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationRecycledContent"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Recycled_content = int.Parse(rowData);
                                        mediaGroupObj.GroupInformation.Recycled_contentSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationFrontCoating"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // Front and back coatings share MEDIA_PROFILE_COATING_TYPE
                                        // but keep separate values and flags.
                                        mediaGroupObj.GroupInformation.Front_coating = (MEDIA_PROFILE_COATING_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_COATING_TYPE), rowData, true);
                                        mediaGroupObj.GroupInformation.Front_coatingSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationBackCoating"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Back_coating = (MEDIA_PROFILE_COATING_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_COATING_TYPE), rowData, true);
                                        mediaGroupObj.GroupInformation.Back_coatingSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationCieTint"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // The CIE tint and whiteness columns are integers, whereas
                                        // the CIE L, a and b columns below are doubles.
                                        mediaGroupObj.GroupInformation.Cie_tint = int.Parse(rowData);
                                        mediaGroupObj.GroupInformation.Cie_tintSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationCieWhiteness"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Cie_whiteness = int.Parse(rowData);
                                        mediaGroupObj.GroupInformation.Cie_whitenessSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationFrontGloss"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Front_gloss_value = int.Parse(rowData);
                                        mediaGroupObj.GroupInformation.Front_gloss_valueSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationBackGloss"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Back_gloss_value = int.Parse(rowData);
                                        mediaGroupObj.GroupInformation.Back_gloss_valueSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationCieLabColorL"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Cie_lab_color_l = double.Parse(rowData, CultureInfo.InvariantCulture);
                                        mediaGroupObj.GroupInformation.Cie_lab_color_lSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationCieLabColorA"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Cie_lab_color_a = double.Parse(rowData, CultureInfo.InvariantCulture);
                                        mediaGroupObj.GroupInformation.Cie_lab_color_aSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationCieLabColorB"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Cie_lab_color_b = double.Parse(rowData, CultureInfo.InvariantCulture);
                                        mediaGroupObj.GroupInformation.Cie_lab_color_bSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("GroupInformationMediaUnit"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.GroupInformation.Media_unit = (MEDIA_PROFILE_MEDIA_UNIT_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_MEDIA_UNIT_TYPE), rowData, true);
                                        mediaGroupObj.GroupInformation.Media_unitSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeFrontAjust1"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // From here on the engine columns are integers unless they
                                        // use double.Parse. The FrontAjust spelling in the test
                                        // above is the one GetMediaGroupHeaders writes.
                                        mediaGroupObj.EngineAttribute.Front_adjust_1 = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Front_adjust_1Supported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeFrontAjust2"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Front_adjust_2 = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Front_adjust_2Supported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeLeftAdjust1"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Left_adjust_1 = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Left_adjust_1Supported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeLeftAdjust2"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Left_adjust_2 = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Left_adjust_2Supported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeCurlCorrectFu"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Curl_correct_fu = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Curl_correct_fuSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeCurlCorrectFd"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Curl_correct_fd = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Curl_correct_fdSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeAirVolume"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Air_volume = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Air_volumeSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeGlossAdjust"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Gloss_adjust = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Gloss_adjustSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeFrontMargin"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // The FrontMargin column fills Front_margine_adjust, a
                                        // double parsed with the invariant culture, as does
                                        // BackMargin below.
                                        mediaGroupObj.EngineAttribute.Front_margine_adjust = double.Parse(rowData, CultureInfo.InvariantCulture);
                                        mediaGroupObj.EngineAttribute.Front_margine_adjustSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeBackMargin"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Back_margine_adjust = double.Parse(rowData, CultureInfo.InvariantCulture);
                                        mediaGroupObj.EngineAttribute.Back_margine_adjustSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeWrinkleCorrect1"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Wrinkle_corrent_1 = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Wrinkle_corrent_1Supported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeWrinkleCorrect2"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Wrinkle_corrent_2 = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Wrinkle_corrent_2Supported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeTransVoltage1"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Trans_voltage_1 = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Trans_voltage_1Supported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeTransVoltage2"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Trans_voltage_2 = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Trans_voltage_2Supported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeTonerLimitMode"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // Toner limit mode is an enum column and follows the same
                                        // parse-then-flag pattern as the group enums.
                                        mediaGroupObj.EngineAttribute.Toner_limit_mode = (MEDIA_PROFILE_TONER_LIMIT_MODE_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_TONER_LIMIT_MODE_TYPE), rowData, true);
                                        mediaGroupObj.EngineAttribute.Toner_limit_modeSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeEmbossDepth"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // Emboss depth parses into
                                        // MEDIA_PROFILE_EMCOSS_DEPTH_TYPE, the enum type of the
                                        // property.
                                        mediaGroupObj.EngineAttribute.Emboss_depth = (MEDIA_PROFILE_EMCOSS_DEPTH_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_EMCOSS_DEPTH_TYPE), rowData, true);
                                        mediaGroupObj.EngineAttribute.Emboss_depthSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeLoopAdjust"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Loop_adjust = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Loop_adjustSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeZoom1X"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // The four zoom values are doubles parsed with the
                                        // invariant culture, so the writer's invariant output
                                        // reads back exactly.
                                        mediaGroupObj.EngineAttribute.Zoom_1_x = double.Parse(rowData, CultureInfo.InvariantCulture);
                                        mediaGroupObj.EngineAttribute.Zoom_1_xSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeZoom1Y"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Zoom_1_y = double.Parse(rowData, CultureInfo.InvariantCulture);
                                        mediaGroupObj.EngineAttribute.Zoom_1_ySupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeZoom2X"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Zoom_2_x = double.Parse(rowData, CultureInfo.InvariantCulture);
                                        mediaGroupObj.EngineAttribute.Zoom_2_xSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeZoom2Y"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Zoom_2_y = double.Parse(rowData, CultureInfo.InvariantCulture);
                                        mediaGroupObj.EngineAttribute.Zoom_2_ySupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeHeadDistance"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Head_distance = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Head_distanceSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeDecalDuplex"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Decal_duplex = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Decal_duplexSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeDecalSimplex"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // The DecalSimplex column maps to Decal_simplex_facedown.
                                        mediaGroupObj.EngineAttribute.Decal_simplex_facedown = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Decal_simplex_facedownSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeFrontColCorrect"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Front_col_correct = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Front_col_correctSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeRearColCorrect"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Rear_col_correct = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Rear_col_correctSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeDeckAdjust"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Deck_adjust = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Deck_adjustSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeNegativePressurePrint"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Negative_pressure_print = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Negative_pressure_printSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeNegativePressureIntermediate"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        mediaGroupObj.EngineAttribute.Negative_pressure_intermediate = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Negative_pressure_intermediateSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributeHotAir"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // The HotAir column maps to Hotair_assist_fan, an integer.
                                        mediaGroupObj.EngineAttribute.Hotair_assist_fan = int.Parse(rowData);
                                        mediaGroupObj.EngineAttribute.Hotair_assist_fanSupported = true;
                                    }
                                }
                                else if (csvHeadersList[readerDataIndex].Contains("EngineAttributePaperInversion"))
                                {
                                    if (!string.IsNullOrEmpty(rowData))
                                    {
                                        // PaperInversion, the last column, maps to
                                        // Paper_inversion_match, a double.
                                        mediaGroupObj.EngineAttribute.Paper_inversion_match = double.Parse(rowData, CultureInfo.InvariantCulture);
                                        mediaGroupObj.EngineAttribute.Paper_inversion_matchSupported = true;
                                    }
                                }
                            }
                        }

                        // The group is added only after all of its fields are set. An exception in
                        // a later row leaves the groups already added in the out list.
                        _deserializedMediaGroupListObj.Add(mediaGroupObj);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs only the stack trace, not the exception message. The method then reports
                // failure through its return value and does not rethrow.
                Logger.LogError("EXCEPTION BOGOOOO message: " + ex.StackTrace);
                return false;
            }

            return true;
        }

        /// <summary>
        /// DeserializeSizeProfileFile method to deserialize size profile file.
        /// </summary>
        /// <param name="path">Size profile file path.</param>
        /// <param name="_deserializedSizeProfileListObj">Size profile object.</param>
        /// <returns>Return deserialized list object status.</returns>
        public static bool DeserializeSizeProfileFile(string path, out List<SizeProfileObj> _deserializedSizeProfileListObj)
        {
            // Reads a size profile file only after IsMediaProfileFormattedFile has counted four
            // dimension headers. That check opens the file and reads its header line separately,
            // so the file is opened twice. A rejected file returns false with an empty out list;
            // an exception while reading sets the out list to null and returns false, so callers
            // must check the result before using the list.
            List<string> csvHeadersList = new List<string>();
            // Assigned before the format check, so a rejected file still yields an empty, non-null
            // list.
            _deserializedSizeProfileListObj = new List<SizeProfileObj>();

            if (IsMediaProfileFormattedFile(path))
            {
                try
                {
                    using (var reader = new StreamReader(path))
                    {
                        // Splitting on quote marks and backslashes as well as commas, with empty
                        // entries dropped, turns a quoted header such as "Size_list","Dimension_x"
                        // into the bare names Size_list and Dimension_x. Dropped entries shift
                        // later header positions, so data columns line up with their headers only
                        // when no header cell is empty.
                        char[] charSeparators = new char[] { ',', '\"', '\\' };
                        string[] readerheaders = reader.ReadLine().Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string header in readerheaders)
                        {
                            csvHeadersList.Add(header);
                        }

                        while (!reader.EndOfStream)
                        {
                            // Data fields are split on commas only, and their quotes are removed
                            // below, so quoted and unquoted values read the same.
                            string[] readerData = reader.ReadLine().Split(',');
                            SizeProfileObj sizeProfileObj = new SizeProfileObj();
                            sizeProfileObj.SizeProfileAttribute = new SizeProfileAttribute();

                            // As in the media group reader, each row needs at least as many fields
                            // as the header has names. A shorter row throws, and the catch returns
                            // false with a null list.
                            for (int readerDataIndex = 0; readerDataIndex < readerheaders.Length; readerDataIndex++)
                            {
                                if (!string.IsNullOrEmpty(readerData[readerDataIndex]))
                                {
                                    string rowData = readerData[readerDataIndex].Replace("\"", string.Empty);

                                    // Headers are compared with Equals, so they must match the
                                    // property names exactly, underscores and case included. This
                                    // is stricter than the Contains matching in
                                    // DeserializeMediaGroupFile.
                                    if (csvHeadersList[readerDataIndex].Equals("Size_list"))
                                    {
                                        sizeProfileObj.SizeProfileAttribute.Size_list = rowData;
                                    }

                                    else if (csvHeadersList[readerDataIndex].Equals("Dimension_x"))
                                    {
                                        // A value that is not a number in invariant format throws
                                        // FormatException, and the whole file is then rejected
                                        // with a null list.
                                        sizeProfileObj.SizeProfileAttribute.Dimension_x = double.Parse(rowData, CultureInfo.InvariantCulture);
                                    }

                                    else if (csvHeadersList[readerDataIndex].Equals("Dimension_y"))
                                    {
                                        sizeProfileObj.SizeProfileAttribute.Dimension_y = double.Parse(rowData, CultureInfo.InvariantCulture);
                                    }

                                    else if (csvHeadersList[readerDataIndex].Equals("Dimension_unit"))
                                    {
                                        // The unit name is parsed case-insensitively. An unknown
                                        // name throws, and the read fails.
                                        sizeProfileObj.SizeProfileAttribute.Dimension_unit = (MEDIA_PROFILE_DIMENSION_UNIT_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_DIMENSION_UNIT_TYPE), rowData, true);
                                    }

                                    else if (csvHeadersList[readerDataIndex].Equals("SizeProfileId"))
                                    {
                                        // SizeProfileId is stored on the outer SizeProfileObj, not
                                        // on its attribute. The format check does not require this
                                        // column, so a file without it leaves the id unset.
                                        sizeProfileObj.SizeProfileId = rowData;
                                    }
                                }
                            }

                            _deserializedSizeProfileListObj.Add(sizeProfileObj);
                        }

                        reader.Close();
                    }
                }
                catch (Exception)
                {
                    // Unlike DeserializeMediaGroupFile, a failure here discards any partial
                    // results by replacing the list with null.
                    _deserializedSizeProfileListObj = null;
                    return false;
                }
            }
            else
            {
                // A header that fails the count, or a file that cannot be read, is rejected
                // without any data rows being read.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true only when exactly four header cells, counted with repeats, equal Size_list,
        /// Dimension_x, Dimension_y or Dimension_unit. Other names, such as SizeProfileId, do not
        /// count. For example, Size_list twice plus Dimension_x and Dimension_y also gives 4 and
        /// passes, while all four names plus a repeated Dimension_x gives 5 and fails.
        /// </summary>
        private static bool IsMediaProfileFormattedFile(string path)
        {
            List<string> csvHeadersList = new List<string>();

            try
            {
                // Opens the file only to read its first line. A missing file, or an empty one
                // whose first line is null, throws and is reported as false.
                using (var reader = new StreamReader(path))
                {
                    int count = 0;
                    char[] charSeparators = new char[] { ',', '\"', '\\' };
                    // Uses the same separators and empty-entry removal as
                    // DeserializeSizeProfileFile, so both methods see the same header names.
                    string[] readerheaders = reader.ReadLine().Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string header in readerheaders)
                    {
                        csvHeadersList.Add(header);
                    }

                    foreach (string header in csvHeadersList)
                    {
                        if (header.Equals("Size_list"))
                        {
                            count++;
                        }
                        else if (header.Equals("Dimension_x"))
                        {
                            count++;
                        }
                        else if (header.Equals("Dimension_y"))
                        {
                            count++;
                        }
                        else if (header.Equals("Dimension_unit"))
                        {
                            count++;
                        }
                    }

                    if (count == 4)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            // Also reached when the count is anything other than 4.
            return false;
        }

        /// <summary>
        /// Appends to listHeaders the name of each public property of the object's runtime type
        /// that has a set accessor, skipping names already present, and returns the same list it
        /// was given. Names keep their underscores. Column order follows the order GetProperties
        /// returns, which reflection does not guarantee to be declaration order.
        /// </summary>
        private static List<string> GetHeadersWithoutUnderscore(object obj, List<string> listHeaders)
        {
            foreach (PropertyInfo propertyInfo in obj.GetType().GetProperties())
            {
                string key = propertyInfo.Name;

                // The duplicate check keeps each name at a single index, which
                // SizeProfileStoreToFile relies on when it places values with IndexOf. Read-only
                // properties are left out.
                if (!listHeaders.Contains(key) && propertyInfo.CanWrite)
                {
                    listHeaders.Add(key);
                }
            }

            return listHeaders;
        }

        /// <summary>
        /// GetHeadersToNotInclude method to get headers not to include.
        /// </summary>
        /// <returns>Returns headers list to not include.</returns>
        private static List<string> GetHeadersToNotInclude()
        {
            // MediaProfileStoreToFile removes any header equal to an entry here before it writes
            // the header row. A new list is built on each call.
            return new List<string>(new string[]
                {
                    "DimensionalUnit"
                });
        }

        /// <summary>
        /// GetSizeProfileHeadersToNotInclude method to get size profile headers not to include.
        /// </summary>
        /// <returns>Returns size profile headers list to not include.</returns>
        private static List<string> GetSizeProfileHeadersToNotInclude()
        {
            // SizeProfileStoreToFile compares these entries with property names after removing
            // every underscore from the property name.
            return new List<string>(new string[]
                {
                    "Dimension_xSupported",
                    "Dimension_ySupported",
                    "Dimension_unitSupported"
                });
        }

        /// <summary>
        /// MediaProfileStoreToFile method to store meadia profile to file.
        /// </summary>
        /// <param name="filename">Media profile csv file path.</param>
        /// <param name="mediaGroupList">Media profile group list.</param>
        /// <returns>Returns media profile stored to file status.</returns>
        public static bool MediaProfileStoreToFile(string filename, List<MediaGroupObj> mediaGroupList)
        {
            // Builds every row in memory first and only then opens the file, so a failure while
            // building rows leaves an existing file untouched; a failure while writing can leave
            // it partly written. IOException, including a missing directory, propagates to the
            // caller. Any other exception, such as a null list or a group with a null nested part,
            // makes the method return false.
            bool status = true;

            try
            {
                List<string> csvHeadersList = new List<string>();
                List<string> headers = new List<string>();
                List<List<string>> dataFileRows = new List<List<string>>();
                int totalcount = mediaGroupList.Count;

                //Process to include headers
                if (totalcount > 0)
                {
                    // The header is built only when there is at least one group. An empty list
                    // therefore writes no header row and truncates the file to nothing, and
                    // DeserializeMediaGroupFile then reads a null first line and returns false.
                    headers = GetMediaGroupHeaders(mediaGroupList[0]);
                }

                if (headers.Count > 0)
                {
                    // Walks from the last index down, so RemoveAt shifts only entries that were
                    // already checked. Walking forward, removing index 5 would move index 6 into
                    // slot 5, and the loop would skip it when it moved on to 6.
                    for (int outerLoop = headers.Count - 1; outerLoop >= 0; outerLoop--)
                    {
                        if (GetHeadersToNotInclude().Contains(headers[outerLoop]))
                        {
                            headers.RemoveAt(outerLoop);
                        }
                    }

                    dataFileRows.Add(headers);
                }

                if (totalcount > 0)
                {
                    // Groups are written from the last list entry to the first, so the file holds
                    // them in reverse order: a list [A, B, C] becomes rows C, B, A, and reading
                    // the file back yields [C, B, A].
                    for (int outerLoop = totalcount - 1; outerLoop >= 0; outerLoop--)
                    {
                        MediaGroupObj mediaGroupObj = mediaGroupList[outerLoop];
                        mediaGroupList[outerLoop].GetType().GetProperties();
                        // One string per column, appended in the exact order of
                        // GetMediaGroupHeaders. Every step below adds exactly one entry, either
                        // the value or null, so each row has as many entries as the header has
                        // names.
                        List<string> rowData = new List<string>();

                        // Text fields become "-" when null or empty, so the column is never blank;
                        // ConvertIfDash in the reader turns it back into an empty string.
                        rowData.Add(ConvertToDashIfEmpty(mediaGroupObj.MediaGroupId));
                        rowData.Add(ConvertToDashIfEmpty(mediaGroupObj.MediaXjmf));

                        var sizeProfileObj = mediaGroupObj.SizeProfileAttribute;
                        rowData.Add(ConvertToDashIfEmpty(sizeProfileObj.Size_list));
                        if (sizeProfileObj.Dimension_xSupported)
                        {
                            // ToString uses the invariant culture, matching double.Parse in the
                            // reader.
                            rowData.Add(sizeProfileObj.Dimension_x.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            // A value whose Supported flag is false is written as null, which the
                            // output loop turns into an empty quoted field. The reader then leaves
                            // the property unset and the flag false, so the flag survives a round
                            // trip.
                            rowData.Add(null);
                        }

                        if (sizeProfileObj.Dimension_ySupported)
                        {
                            rowData.Add(sizeProfileObj.Dimension_y.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (sizeProfileObj.Dimension_unitSupported)
                        {
                            // Enum values are written by name through ToString, the form that
                            // Enum.Parse in the reader accepts. A value with no named member
                            // prints as its number, which Enum.Parse also accepts.
                            rowData.Add(sizeProfileObj.Dimension_unit.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        var mediaAttribute = mediaGroupObj.MediaAttribute;
                        rowData.Add(ConvertToDashIfEmpty(mediaAttribute.Name));
                        // Paper size is gated by Paper_sizeSpecified, the flag the reader sets for
                        // this column.
                        if (mediaAttribute.Paper_sizeSpecified)
                        {
                            rowData.Add(mediaAttribute.Paper_size.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (mediaAttribute.Grain_directionSupported)
                        {
                            rowData.Add(mediaAttribute.Grain_direction.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        // Product_id sits between grain and feed direction, matching the header
                        // order. It is appended without the dash conversion, so a null id goes out
                        // as an empty quoted field.
                        rowData.Add(mediaAttribute.Product_id);
                        if (mediaAttribute.Feed_directionSupported)
                        {
                            rowData.Add(mediaAttribute.Feed_direction.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        var groupInformation = mediaGroupObj.GroupInformation;
                        // Id, Xjmf_attribute, Name and Description use the dash rule. Their order
                        // matches GroupInformationId, XjmF, Name and Description in the header
                        // list.
                        rowData.Add(ConvertToDashIfEmpty(groupInformation.Id));
                        rowData.Add(ConvertToDashIfEmpty(groupInformation.Xjmf_attribute));
                        rowData.Add(ConvertToDashIfEmpty(groupInformation.Name));
                        rowData.Add(ConvertToDashIfEmpty(groupInformation.Description));
                        if (groupInformation.WeightSupported)
                        {
                            // Integer values use ToString without a culture, matching the reader's
                            // int.Parse, which also uses the current culture.
                            rowData.Add(groupInformation.Weight.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Color_nameSupported)
                        {
                            rowData.Add(groupInformation.Color_name.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Tab_collation_orderSupported)
                        {
                            rowData.Add(groupInformation.Tab_collation_order.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Tab_widthSupported)
                        {
                            // Doubles are written with the invariant culture, so 12.5 always gets
                            // a period, even where the thread culture uses a comma as its decimal
                            // separator. A comma there would also split the value into two fields
                            // on reading.
                            rowData.Add(groupInformation.Tab_width.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Tab_edgeSupported)
                        {
                            rowData.Add(groupInformation.Tab_edge.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Tab_extension_distanceSupported)
                        {
                            rowData.Add(groupInformation.Tab_extension_distance.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Tab_offsetSupported)
                        {
                            rowData.Add(groupInformation.Tab_offset.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Tab_per_bankSupported)
                        {
                            rowData.Add(groupInformation.Tab_per_bank.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.TextureSupported)
                        {
                            rowData.Add(groupInformation.Texture.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.BrightnessSupported)
                        {
                            rowData.Add(groupInformation.Brightness.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Hole_typeSupported)
                        {
                            rowData.Add(groupInformation.Hole_type.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Paper_typeSupported)
                        {
                            rowData.Add(groupInformation.Paper_type.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Paper_type_detailSupported)
                        {
                            rowData.Add(groupInformation.Paper_type_detail.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Printing_technologySupported)
                        {
                            rowData.Add(groupInformation.Printing_technology.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Set_countSupported)
                        {
                            rowData.Add(groupInformation.Set_count.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        // Front and back colour profile names use the dash rule and fill the
                        // MediaFront and MediaBack columns.
                        rowData.Add(ConvertToDashIfEmpty(groupInformation.Media_front_color_profile));
                        rowData.Add(ConvertToDashIfEmpty(groupInformation.Media_back_color_profile));

                        if (groupInformation.ThicknessSupported)
                        {
                            rowData.Add(groupInformation.Thickness.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.In_traySupported)
                        {
                            rowData.Add(groupInformation.In_tray.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Us_basic_sizeSupported)
                        {
                            rowData.Add(groupInformation.Us_basic_size.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Imageable_sidesSupported)
                        {
                            rowData.Add(groupInformation.Imageable_sides.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.GradeSupported)
                        {
                            rowData.Add(groupInformation.Grade.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.OpacitySupported)
                        {
                            // Opacity, written as an enum name, and Opacity_level, written as an
                            // invariant double, are separate columns in that order, matching the
                            // guarded pair in the reader.
                            rowData.Add(groupInformation.Opacity.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Opacity_levelSupported)
                        {
                            rowData.Add(groupInformation.Opacity_level.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Pre_printedSupported)
                        {
                            rowData.Add(groupInformation.Pre_printed.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Recycled_contentSupported)
                        {
                            rowData.Add(groupInformation.Recycled_content.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Front_coatingSupported)
                        {
                            rowData.Add(groupInformation.Front_coating.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Back_coatingSupported)
                        {
                            rowData.Add(groupInformation.Back_coating.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Cie_tintSupported)
                        {
                            rowData.Add(groupInformation.Cie_tint.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Cie_whitenessSupported)
                        {
                            rowData.Add(groupInformation.Cie_whiteness.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Front_gloss_valueSupported)
                        {
                            rowData.Add(groupInformation.Front_gloss_value.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Back_gloss_valueSupported)
                        {
                            rowData.Add(groupInformation.Back_gloss_value.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Cie_lab_color_lSupported)
                        {
                            rowData.Add(groupInformation.Cie_lab_color_l.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Cie_lab_color_aSupported)
                        {
                            rowData.Add(groupInformation.Cie_lab_color_a.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Cie_lab_color_bSupported)
                        {
                            rowData.Add(groupInformation.Cie_lab_color_b.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (groupInformation.Media_unitSupported)
                        {
                            rowData.Add(groupInformation.Media_unit.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        var engineAttribute = mediaGroupObj.EngineAttribute;
                        // The engine values start at the column named EngineAttributeFrontAjust1,
                        // and the 31 entries below follow the header list one for one.
                        if (engineAttribute.Front_adjust_1Supported)
                        {
                            rowData.Add(engineAttribute.Front_adjust_1.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Front_adjust_2Supported)
                        {
                            rowData.Add(engineAttribute.Front_adjust_2.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Left_adjust_1Supported)
                        {
                            rowData.Add(engineAttribute.Left_adjust_1.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Left_adjust_2Supported)
                        {
                            rowData.Add(engineAttribute.Left_adjust_2.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Curl_correct_fuSupported)
                        {
                            rowData.Add(engineAttribute.Curl_correct_fu.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Curl_correct_fdSupported)
                        {
                            rowData.Add(engineAttribute.Curl_correct_fd.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Air_volumeSupported)
                        {
                            rowData.Add(engineAttribute.Air_volume.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Gloss_adjustSupported)
                        {
                            rowData.Add(engineAttribute.Gloss_adjust.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        // The front and back margin adjustments are doubles and use the invariant
                        // culture, like the zoom values and Paper_inversion_match further down.
                        if (engineAttribute.Front_margine_adjustSupported)
                        {
                            rowData.Add(engineAttribute.Front_margine_adjust.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Back_margine_adjustSupported)
                        {
                            rowData.Add(engineAttribute.Back_margine_adjust.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Wrinkle_corrent_1Supported)
                        {
                            rowData.Add(engineAttribute.Wrinkle_corrent_1.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Wrinkle_corrent_2Supported)
                        {
                            rowData.Add(engineAttribute.Wrinkle_corrent_2.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Trans_voltage_1Supported)
                        {
                            rowData.Add(engineAttribute.Trans_voltage_1.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Trans_voltage_2Supported)
                        {
                            rowData.Add(engineAttribute.Trans_voltage_2.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Toner_limit_modeSupported)
                        {
                            rowData.Add(engineAttribute.Toner_limit_mode.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Emboss_depthSupported)
                        {
                            rowData.Add(engineAttribute.Emboss_depth.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Loop_adjustSupported)
                        {
                            rowData.Add(engineAttribute.Loop_adjust.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Zoom_1_xSupported)
                        {
                            rowData.Add(engineAttribute.Zoom_1_x.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Zoom_1_ySupported)
                        {
                            rowData.Add(engineAttribute.Zoom_1_y.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Zoom_2_xSupported)
                        {
                            rowData.Add(engineAttribute.Zoom_2_x.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Zoom_2_ySupported)
                        {
                            rowData.Add(engineAttribute.Zoom_2_y.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Head_distanceSupported)
                        {
                            rowData.Add(engineAttribute.Head_distance.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Decal_duplexSupported)
                        {
                            rowData.Add(engineAttribute.Decal_duplex.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        // Decal_simplex_facedown fills the DecalSimplex column, as the reader
                        // expects.
                        if (engineAttribute.Decal_simplex_facedownSupported)
                        {
                            rowData.Add(engineAttribute.Decal_simplex_facedown.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Front_col_correctSupported)
                        {
                            rowData.Add(engineAttribute.Front_col_correct.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Rear_col_correctSupported)
                        {
                            rowData.Add(engineAttribute.Rear_col_correct.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Deck_adjustSupported)
                        {
                            rowData.Add(engineAttribute.Deck_adjust.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Negative_pressure_printSupported)
                        {
                            rowData.Add(engineAttribute.Negative_pressure_print.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Negative_pressure_intermediateSupported)
                        {
                            rowData.Add(engineAttribute.Negative_pressure_intermediate.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        if (engineAttribute.Hotair_assist_fanSupported)
                        {
                            rowData.Add(engineAttribute.Hotair_assist_fan.ToString());
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        // The last column. After this entry the row is as wide as the header.
                        if (engineAttribute.Paper_inversion_matchSupported)
                        {
                            rowData.Add(engineAttribute.Paper_inversion_match.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            rowData.Add(null);
                        }

                        //Process to include values
                        dataFileRows.Add(rowData);
                    }
                }

                // Opening with append set to false replaces any existing file. Encoding.UTF8
                // writes a byte order mark first, which the StreamReader in both readers detects
                // and removes.
                using (var dataWriter = new StreamWriter(filename, false, Encoding.UTF8))
                {
                    foreach (var rowData in dataFileRows)
                    {
                        StringBuilder rowString = new StringBuilder();
                        int index = 0;

                        // Every value, header names included, is wrapped in double quotes and
                        // followed by a comma unless it is last, and a null gives two bare quote
                        // marks. A row of A4, null and 210 is written as "A4","","210".
                        foreach (var colData in rowData)
                        {
                            // index tracks the position, so only the final column is written
                            // without a trailing comma.
                            if (index != rowData.Count - 1)
                            {
                                rowString.Append("\"" + colData + "\",");
                            }
                            else
                            {
                                rowString.Append("\"" + colData + "\"");
                            }

                            ++index;
                        }

                        dataWriter.Write(rowString.ToString());
                        // WriteLine after each row ends the file with a newline, which the
                        // readers' EndOfStream test passes over without creating an extra row.
                        dataWriter.WriteLine();
                    }

                    dataWriter.Close();
                }
            }
            catch (IOException)
            {
                // File-system failures reach the caller; every other exception is reported only as
                // a false return.
                throw;
            }
            catch (Exception)
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// ConvertToNotNullString sets null value as empty.
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <returns>Returns updated value.</returns>
        public static string ConvertToNotNullString(string value)
        {
            // Null becomes an empty string; any other value, whitespace included, is returned
            // unchanged.
            return value ?? string.Empty;
        }

        /// <summary>
        /// ConvertToDashIfEmpty converts null/empty value to dash.
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <returns>Returns updated value.</returns>
        public static string ConvertToDashIfEmpty(string value)
        {
            // Only null and the empty string become "-"; whitespace-only text is kept.
            // ConvertIfDash maps "-" back to an empty string, so a null becomes empty after a
            // round trip.
            return string.IsNullOrEmpty(value) ? "-" : value;
        }

        /// <summary>
        /// Formats one property value for the size profile file. Null becomes an empty field, an
        /// int array becomes its items joined by commas, and anything else goes through
        /// Convert.ToString, so enums give their member names. For example, {3, 5} becomes 3,5.
        /// </summary>
        private static string ConvertStringValue(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            // This is an exact type test, so only int[] takes this branch. Other arrays and
            // collections go to Convert.ToString, which gives their type name rather than their
            // items.
            if (value.GetType() == typeof(int[]))
            {
                var intArray = (int[])value;
                string strValue = string.Empty;
                for (int loop = 0; loop < intArray.Length; loop++)
                {
                    if (loop > 0)
                    {
                        // The separator goes before every item except the first, so an empty array
                        // gives an empty string and {7} gives 7.
                        strValue = strValue + ",";
                    }

                    strValue = strValue + intArray[loop].ToString();
                }

                return strValue;
            }
            else
            {
                // Any other type uses ToString with the invariant culture, as the reader parses it.
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// SizeProfileStoreToFile method to store size profile to file.
        /// </summary>
        /// <param name="filename">Size profile csv file path.</param>
        /// <param name="sizeProfileListObj">Size profile object.</param>
        /// <returns>Returns size profile stored to file status.</returns>
        public static bool SizeProfileStoreToFile(string filename, List<SizeProfileObj> sizeProfileListObj)
        {
            // Writes a header row of SizeProfileAttribute's writable property names, then one
            // unquoted row per profile, from the last list entry to the first. Unlike the media
            // group writer, it adds the header row even for an empty list, leaving a file with a
            // single empty line, which IsMediaProfileFormattedFile rejects. IOException
            // propagates; other exceptions, such as a null list, return false.
            bool status = true;

            try
            {
                List<string> csvHeadersList = new List<string>();
                List<string> headers = new List<string>();
                List<List<string>> dataFileRows = new List<List<string>>();
                int totalcount = sizeProfileListObj.Count;

                //Process to include headers
                if (totalcount > 0)
                {
                    // Column names come from a freshly created SizeProfileAttribute, not from the
                    // list items, and keep their underscores, which is the form the size profile
                    // reader compares against.
                    headers = GetHeadersWithoutUnderscore(new SizeProfileAttribute(), new List<string>());
                }

                dataFileRows.Add(headers);

                if (totalcount > 0)
                {
                    for (int outerLoop = totalcount - 1; outerLoop >= 0; outerLoop--)
                    {
                        // Properties come from each item's runtime type. Every property that
                        // passes the filter below must also appear in headers: IndexOf returns -1
                        // for a missing name, indexing with -1 throws, and the write then ends
                        // with false.
                        PropertyInfo[] sizeProfileProperties = sizeProfileListObj[outerLoop].SizeProfileAttribute.GetType().GetProperties();
                        List<string> rowData = new List<string>(headers.Count);
                        // Pre-filled with nulls so values can be placed by header index in any
                        // order; a column with no value is written as an empty field.
                        rowData.AddRange(new string[headers.Count]);

                        foreach (var property in sizeProfileProperties)
                        {
                            //Process to remove size profile headers not needed.
                            if (!GetSizeProfileHeadersToNotInclude().Contains(property.Name.Replace("_", string.Empty)))
                            {
                                // Each value is read by reflection from the item's attribute and
                                // formatted by ConvertStringValue before it is placed at its
                                // header's index.
                                var columnData = property.GetValue(sizeProfileListObj[outerLoop].SizeProfileAttribute, null);
                                rowData[headers.IndexOf(property.Name)] = ConvertStringValue(columnData);

                                // Process to include value of SizeProfileId
                                if (property.Name == "SizeProfileId")
                                {
                                    // When the attribute type has a SizeProfileId property, its
                                    // column is overwritten with the outer SizeProfileObj's id,
                                    // the property the reader fills from that column.
                                    rowData[headers.IndexOf(property.Name)] = sizeProfileListObj[outerLoop].SizeProfileId;
                                }
                            }
                        }

                        //Process to include values
                        dataFileRows.Add(rowData);
                    }
                }

                using (var dataWriter = new StreamWriter(filename, false, Encoding.UTF8))
                {
                    foreach (var rowData in dataFileRows)
                    {
                        StringBuilder rowString = new StringBuilder();
                        int index = 0;

                        foreach (var colData in rowData)
                        {
                            if (index != rowData.Count - 1)
                            {
                                // Unlike the media group writer, values are written without
                                // quotes; the reader's quote removal accepts either form.
                                rowString.Append(colData + ",");
                            }
                            else
                            {
                                rowString.Append(colData);
                            }

                            ++index;
                        }

                        dataWriter.Write(rowString.ToString());
                        dataWriter.WriteLine();
                    }

                    dataWriter.Close();
                }
            }
            catch (IOException)
            {
                throw;
            }
            catch (Exception)
            {
                return status = false;
            }

            return status;
        }

        /// <summary>
        /// IsStandardFormattedFile method to read the header line of a media profile file.
        /// </summary>
        /// <param name="path">Media profile csv file path.</param>
        /// <returns>Always returns false.</returns>
        private static bool IsStandardFormattedFile(string path)
        {
            // Opens the file and splits its first line on commas. A missing or empty file throws
            // inside the try and also yields false.
            List<string> csvHeadersList = new List<string>();

            try
            {
                using (var reader = new StreamReader(path))
                {
                    string[] readerheaders = reader.ReadLine().Split(',');
                    foreach (string header in readerheaders)
                    {
                        csvHeadersList.Add(header);
                    }

                    foreach (string header in csvHeadersList)
                    {
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }
    }
}
