/*
 * Lists integer IDs for account properties, grouped by high byte. 0x11xx covers account identity,
 * 0x12xx print, copy, scan and fax counters, 0x13xx duplex and combine counts, 0x14xx paper-size,
 * media and timestamp entries, 0x15xx limit and item pairs, and 0x16xx the _R entries and
 * LIMIT_RANGE.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Constants
{
    public class DeviceAccountPropertyIds
    {
        public const int ACCOUNT_ID = 0x1101;

        public const int ACCOUNT_NAME = 0x1102;

        public const int ACCOUNT_SUBNAME = 0x1103;

        /// <summary>
        /// ACCOUNT_ID_R shares the value 0x1601 with LIMIT_RANGE. A switch on these IDs cannot use
        /// both as case labels, and the value 0x1601 alone does not tell which one is meant.
        /// </summary>
        public const int ACCOUNT_ID_R = 0x1601;

        public const int ACCOUNT_NAME_R = 0x1602;

        public const int ACCOUNT_SUBNAME_R = 0x1603;

        public const int PRINT_TOTAL = 0x1201;

        public const int PRINT_FULLCOLOR = 0x1202;

        public const int PRINT_SINGLECOLOR = 0x1203;

        public const int PRINT_MONOCOLOR = 0x1204;

        public const int COPY_TOTAL = 0x1205;

        public const int COPY_FULLCOLOR = 0x1206;

        public const int COPY_SINGLECOLOR = 0x1207;

        public const int COPY_MONOCOLOR = 0x1208;

        public const int FAX_RECEIVE = 0x1209;

        public const int PRINT_FULLCOLOR_LEVEL1 = 0x1216;

        public const int PRINT_FULLCOLOR_LEVEL2 = 0x1217;

        public const int PRINT_FULLCOLOR_LEVEL3 = 0x1218;

        public const int COPY_FULLCOLOR_LEVEL1 = 0x1219;

        /// <summary>
        /// Follows 0x1219 with 0x1220, skipping 0x121A to 0x121F. The IDs count like decimal digits
        /// written in hex, so adding 1 to an ID does not always give the next one.
        /// </summary>
        public const int COPY_FULLCOLOR_LEVEL2 = 0x1220;

        public const int COPY_FULLCOLOR_LEVEL3 = 0x1221;

        public const int SCAN_TOTAL = 0x1210;

        public const int SCAN_COPY = 0x1211;

        public const int SCAN_FAX = 0x1212;

        public const int SCAN_OTHER = 0x1213;

        public const int FAX_TRANSMISSION_PAGES = 0x1214;

        public const int FAX_TRANSMISSION_TIME = 0x1215;

        public const int DUPLEX_1_SIDED = 0x1301;

        public const int DUPLEX_2_SIDED = 0x1302;

        public const int COMBINE_NONE = 0x1303;

        public const int COMBINE_2_IN_1 = 0x1304;

        public const int COMBINE_4_IN_1 = 0x1305;

        public const int PS_1 = 0x1401;

        public const int PS_2 = 0x1402;

        public const int PS_3 = 0x1403;

        public const int PS_4 = 0x1404;

        public const int PS_5 = 0x1405;

        public const int PS_OTHER = 0x1406;

        public const int PS_MEDIAS = 0x1407;

        public const int PS_MEDIASIZE = 0x1408;

        public const int PS_MEDIALIST = 0x1410;

        public const int TIMESTAMP = 0x1409;

        /// <summary>
        /// Each limit ID is followed by its item ID, but not always at +1: 0x1501 pairs with
        /// 0x1502, while 0x1509 pairs with 0x1510 rather than 0x150A.
        /// </summary>
        public const int PRINT_TOTAL_LIMIT = 0x1501;

        public const int PRINT_TOTAL_ITEM = 0x1502;

        public const int PRINT_FULLCOLOR_LIMIT = 0x1503;

        public const int PRINT_FULLCOLOR_ITEM = 0x1504;

        public const int PRINT_SINGLECOLOR_LIMIT = 0x1505;

        public const int PRINT_SINGLECOLOR_ITEM = 0x1506;

        public const int COPY_TOTAL_LIMIT = 0x1507;

        public const int COPY_TOTAL_ITEM = 0x1508;

        public const int COPY_FULLCOLOR_LIMIT = 0x1509;

        public const int COPY_FULLCOLOR_ITEM = 0x1510;

        public const int COPY_SINGLECOLOR_LIMIT = 0x1511;

        public const int COPY_SINGLECOLOR_ITEM = 0x1512;

        public const int SCAN_TOTAL_LIMIT = 0x1513;

        public const int SCAN_TOTAL_ITEM = 0x1514;

        public const int SCAN_OTHER_LIMIT = 0x1515;

        public const int SCAN_OTHER_ITEM = 0x1516;

        public const int FAX_TRANSMISSION_LIMIT = 0x1517;

        public const int FAX_TRANSMISSION_ITEM = 0x1518;

        /// <summary>
        /// Skips 0x1519, so it does not follow FAX_TRANSMISSION_ITEM at +1.
        /// </summary>
        public const int FAX_TRANSMISSION_PORT = 0x1520;

        public const int LIMIT_RANGE = 0x1601;
    }
}
