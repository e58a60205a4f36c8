/*
 * Gives integer identifiers to gateway device properties: counters for copy, print, fax, scan and
 * usage, coverage figures, memory media and device details. Each identifier is
 * GATEWAY_PROPERTY_START_ID plus an offset, grouped in blocks with gaps between them. Being const,
 * each value is copied into calling code at compile time, so renumbering one means rebuilding
 * every assembly that uses it.
 */
namespace VELRITIX.AccessDevice.DeviceController
{
	public class GatewayDeviceProperty
	{
		/// <summary>
		/// Base of the range: every other constant here is greater by its offset, e.g. FAX_SUM is
		/// 10000000 + 9.
		/// </summary>
		public const int GATEWAY_PROPERTY_START_ID = 10000000;

		/// <summary>
		/// Counter identifiers begin at offset 1 and run consecutively through offset 9.
		/// </summary>
		public const int LIFE_COUNT = 10000001;

		public const int COLOR_LIFE_COUNT = 10000002;

		public const int COPIER_SUM = 10000003;

		public const int COPIER_TWO_COLOR = 10000004;

		public const int PRINTER_SUM = 10000005;

		public const int PRINTER_TWO_COLOR = 10000006;

		public const int PRINTER_SINGLE_COLOR = 10000007;

		public const int FAX_TOTAL = 10000008;

		public const int FAX_SUM = 10000009;

		/// <summary>
		/// Numbering resumes at offset 13: no constant in this class uses 10000010 to 10000012, so
		/// a new identifier placed there would not collide with one defined here.
		/// </summary>
		public const int OTHER_TOTAL = 10000013;

		public const int OTHER_BLACK_AND_WHITE = 10000014;

		public const int OTHER_SUM = 10000015;

		public const int OTHER_FULL_COLOR = 10000016;

		public const int OTHER_TWO_COLOR = 10000017;

		public const int OTHER_SINGLE_COLOR = 10000018;

		/// <summary>
		/// Total counters take offsets 19 to 23, and the large-size counters follow at 24 to 29.
		/// </summary>
		public const int TOTAL_SUM = 10000019;

		public const int TOTAL_TWO_COLOR = 10000020;

		public const int TOTAL_LOW = 10000021;

		public const int TOTAL_MIDDLE = 10000022;

		public const int TOTAL_HIGH = 10000023;

		public const int LARGE_TOTAL = 10000024;

		public const int LARGE_BLACK_AND_WHITE = 10000025;

		public const int LARGE_SUM = 10000026;

		public const int LARGE_FULL_COLOR = 10000027;

		public const int LARGE_TWO_COLOR = 10000028;

		public const int LARGE_SINGLE_COLOR = 10000029;

		public const int DUPLEX_LARGE = 10000030;

		public const int DUPLEX_DOUBLE_CLICK = 10000031;

		/// <summary>
		/// Scan counters run from offset 32 to 43, mostly in black-and-white and sum pairs for
		/// copier, fax, email, network and overall scans.
		/// </summary>
		public const int SCANNED_COPIER_BLACK_AND_WHITE = 10000032;

		public const int SCANNED_COPIER_SUM = 10000033;

		public const int SCANNED_FAX_BLACK_AND_WHITE = 10000034;

		public const int SCANNED_FAX_SUM = 10000035;

		public const int SCANNED_EMAIL_TOTAL = 10000036;

		public const int SCANNED_EMAIL_BLACK_AND_WHITE = 10000037;

		public const int SCANNED_EMAIL_SUM = 10000038;

		public const int SCANNED_NET_TOTAL = 10000039;

		public const int SCANNED_NET_BLACK_AND_WHITE = 10000040;

		public const int SCANNED_NET_SUM = 10000041;

		public const int SCANNED_TOTAL_BLACK_AND_WHITE = 10000042;

		public const int SCANNED_TOTAL_SUM = 10000043;

		/// <summary>
		/// Usage counters take offsets 44 to 56: print first, then scan, then the professional and
		/// office totals.
		/// </summary>
		public const int USAGE_PRINT_TOTAL = 10000044;

		public const int USAGE_PRINT_BLACK_AND_WHITE = 10000045;

		public const int USAGE_PRINT_SUM = 10000046;

		public const int USAGE_PRINT_FULL_COLOR = 10000047;

		public const int USAGE_PRINT_TWO_COLOR = 10000048;

		public const int USAGE_PRINT_SINGLE_COLOR = 10000049;

		public const int USAGE_SCAN_TOTAL = 10000050;

		public const int USAGE_SCAN_BLACK_AND_WHITE = 10000051;

		public const int USAGE_SCAN_SUM = 10000052;

		public const int USAGE_PROFESSIONAL_TOTAL = 10000053;

		public const int USAGE_PROFESSIONAL_ACCENT_TOTAL = 10000054;

		public const int USAGE_OFFICE_TOTAL = 10000055;

		public const int USAGE_OFFICE_ACCENT_TOTAL = 10000056;

		/// <summary>
		/// The remaining counters, offsets 57 to 70, cover develop, staple, double-click, fax send
		/// and receive, configuration and linear-feet totals.
		/// </summary>
		public const int OTHER_DEVELOP_TOTAL = 10000057;

		public const int OTHER_DEVELOP_BLACK_AND_WHITE = 10000058;

		public const int OTHER_DEVELOP_SUM = 10000059;

		public const int OTHER_STAPLE_TOTAL = 10000060;

		public const int OTHER_DOUBLE_CLICK_TOTAL = 10000061;

		public const int OTHER_DOUBLE_CLICK_BLACK_AND_WHITE = 10000062;

		public const int OTHER_DOUBLE_CLICK_SUM = 10000063;

		public const int OTHER_DOUBLE_CLICK_FULL_COLOR = 10000064;

		public const int OTHER_DOUBLE_CLICK_TWO_COLOR = 10000065;

		public const int OTHER_DOUBLE_CLICK_SINGLE_COLOR = 10000066;

		public const int OTHER_FAX_SEND_TOTAL = 10000067;

		public const int OTHER_FAX_RECEIVE_TOTAL = 10000068;

		public const int OTHER_CONFIGURATION_TOTAL = 10000069;

		public const int OTHER_LINEAR_FEET_TOTAL = 10000070;

		/// <summary>
		/// Coverage identifiers, offsets 71 to 78, close the first block: a start and end date,
		/// then average and usage-page figures for copy, printer and fax.
		/// </summary>
		public const int COVERAGE_PERIOD_ENTRY_START_DATE = 10000071;

		public const int COVERAGE_PERIOD_ENTRY_END_DATE = 10000072;

		public const int COVERAGE_DATA_ENTRY_AVERAGE_COPY = 10000073;

		public const int COVERAGE_DATA_ENTRY_AVERAGE_PRINTER = 10000074;

		public const int COVERAGE_DATA_ENTRY_AVERAGE_FAX = 10000075;

		public const int COVERAGE_DATA_ENTRY_USAGE_PAGE_COPY = 10000076;

		public const int COVERAGE_DATA_ENTRY_USAGE_PAGE_PRINTER = 10000077;

		public const int COVERAGE_DATA_ENTRY_USAGE_PAGE_FAX = 10000078;

		/// <summary>
		/// A second block for device details starts at offset 101, leaving 79 to 100 unassigned in
		/// this class.
		/// </summary>
		public const int PNP_ID = 10000101;

		public const int DOCUMENT_MODEL_NAME = 10000102;

		public const int DOCUMENT_MAX_CAPACITY = 10000103;

		public const int MEMORY_DEVICES = 10000104;

		public const int MEMORY_DEVICE_UNIT = 10000105;

		/// <summary>
		/// Each memory medium takes three consecutive identifiers in the order total size, used
		/// size, write-protect, e.g. CF at 106 to 108 and USB at 124 to 126.
		/// </summary>
		public const int MEMORY_CF_TOTAL_SIZE = 10000106;

		public const int MEMORY_CF_USED_SIZE = 10000107;

		public const int MEMORY_CF_WRITE_PROTECT = 10000108;

		public const int MEMORY_HDD_TOTAL_SIZE = 10000109;

		public const int MEMORY_HDD_USED_SIZE = 10000110;

		public const int MEMORY_HDD_WRITE_PROTECT = 10000111;

		public const int MEMORY_RAMDISK_TOTAL_SIZE = 10000112;

		public const int MEMORY_RAMDISK_USED_SIZE = 10000113;

		public const int MEMORY_RAMDISK_WRITE_PROTECT = 10000114;

		public const int MEMORY_RAM_TOTAL_SIZE = 10000115;

		public const int MEMORY_RAM_USED_SIZE = 10000116;

		public const int MEMORY_RAM_WRITE_PROTECT = 10000117;

		public const int MEMORY_SDCARD_TOTAL_SIZE = 10000118;

		public const int MEMORY_SDCARD_USED_SIZE = 10000119;

		public const int MEMORY_SDCARD_WRITE_PROTECT = 10000120;

		public const int MEMORY_SSD_TOTAL_SIZE = 10000121;

		public const int MEMORY_SSD_USED_SIZE = 10000122;

		public const int MEMORY_SSD_WRITE_PROTECT = 10000123;

		public const int MEMORY_USB_TOTAL_SIZE = 10000124;

		public const int MEMORY_USB_USED_SIZE = 10000125;

		public const int MEMORY_USB_WRITE_PROTECT = 10000126;

		/// <summary>
		/// Numbering skips offsets 127 to 129 before the option kit, serial number and emulation
		/// entries.
		/// </summary>
		public const int OPTION_KIT_NAME = 10000130;

		public const int DEFAULT_UNIT_INFORMATION_SERIAL_NUMBER = 10000131;

		public const int EMULATION_NAME = 10000132;

		public const int EMULATION_NUMBER = 10000133;

		/// <summary>
		/// Colour counters continue at offsets 134 to 136, apart from the first counter block;
		/// GW_MONOCHROME_COUNTER at 136 is the highest value defined.
		/// </summary>
		public const int FULL_COLOR_COUNTER = 10000134;

		public const int SINGLE_COLOR_COUNTER = 10000135;

		public const int GW_MONOCHROME_COUNTER = 10000136;

		/// <summary>
		/// Empty public constructor: an instance carries no data, since every member of the class
		/// is a constant.
		/// </summary>
		public GatewayDeviceProperty()
		{
		}
	}
}
