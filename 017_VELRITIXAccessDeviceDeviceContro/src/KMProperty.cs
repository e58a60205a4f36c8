namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Property ids of the device's own counters (function, duplex, N-in-1 and paper-size counters) that the counters extractor reads.
    /// </summary>
    public static class KMProperty
    {
        // No caller fixes the ids below (0x7B00-0x7B7F); init replaces them by the id the operator
        // is created for.
        public const int MFP_DEVICE_ALLTIMECOUNTER_1IN1 = 0x7B10;
        public const int MFP_DEVICE_ALLTIMECOUNTER_2IN1 = 0x7B11;
        public const int MFP_DEVICE_ALLTIMECOUNTER_4IN1 = 0x7B12;
        public const int MFP_DEVICE_ALLTIMECOUNTER_SINGLESIDE = 0x7B13;
        public const int MFP_DEVICE_ALLTIMECOUNTER_DOUBLESIDE = 0x7B14;
        public const int MFP_DEVICE_ALLTIMECOUNTER_DUPLEX_TOTAL = 0x7B15;
        public const int SCAN_REQUEST = 0x7B16;
        public const int MFP_DEVICE_ALLTIMECOUNTER_COPIER_FULLCOLOR_LOWSIZE = 0x7B17;
        public const int MFP_DEVICE_ALLTIMECOUNTER_COPIER_FULLCOLOR_MIDDLESIZE = 0x7B18;
        public const int MFP_DEVICE_ALLTIMECOUNTER_COPIER_FULLCOLOR_BIGSIZE = 0x7B19;
        public const int COPY_FULLCOLOR_TOTALPAGE = 0x7B1A;
        public const int COPY_SINGLECOLOR_TOTALPAGE = 0x7B1B;
        public const int PRODUCT_DESCRIPTION = 0x7B1C;
        public const int COLOR_PAGES_BLACK = 0x7B1D;
        public const int PIC_BLACK_TOTAL_PAGECOUNT = 0x7B1E;
        public const int TOTALPRINTPAGES = 0x7B1F;
        public const int COPY_INFO_TOTALCOPY_SINGLECOLOR = 0x7B20;
        public const int COLOR_PAGES_COMMON = 0x7B21;
        public const int SNMP_PAPER_SIZE_NAMES = 0x7B22;
        public const int SNMP_PAPER_SIZE_COMMON = 0x7B23;
        public const int SNMP_PAPER_SIZE_BLACK = 0x7B24;
        public const int PAPER_SIZE_FULLCOLOR_LOWSIZE = 0x7B25;
        public const int PAPER_SIZE_FULLCOLOR_MIDDLESIZE = 0x7B26;
        public const int PAPER_SIZE_FULLCOLOR_BIGSIZE = 0x7B27;
        public const int PAPER_SIZE_FULLCOLOR_COMMON = 0x7B28;
        public const int PAPER_SIZE_SINGLECOLOR_COMMON = 0x7B29;
    }
}
