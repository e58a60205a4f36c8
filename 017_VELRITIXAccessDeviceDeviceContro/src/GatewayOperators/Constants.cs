/*
 * Gives the gateway operators' property identifiers an enum of their own whose members carry the
 * same integers as the GatewayDeviceProperty constants, so a value can be cast between the two
 * without a lookup table. The enum keeps the default int underlying type, so every
 * GatewayDeviceProperty constant named here has to be a compile-time constant convertible to int.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// Constants of the gateway operators.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Property identifiers of the gateway operators; the values are those of
        /// GatewayDeviceProperty, which the callers of the properties use.
        /// </summary>
        public enum PropertyIdentifier
        {
            /// <summary>
            /// Each member's value is fixed when this code is compiled from the constant it names,
            /// so a changed GatewayDeviceProperty constant reaches the member only after a rebuild.
            /// </summary>
            DeviceLifeColorLifeCounter = GatewayDeviceProperty.COLOR_LIFE_COUNT,
            /// <summary>No caller fixes the two period identifiers: the two below the coverage data entries.</summary>
            CoveragePeriodEntryStartDateOid = 10000071,
            /// <summary>
            /// Like the start date, this is a literal rather than a GatewayDeviceProperty constant;
            /// if it equalled one of those values, two members would share one integer and a cast
            /// from it could not tell them apart.
            /// </summary>
            CoveragePeriodEntryEndDateOid = 10000072,
            /// <summary>
            /// The six coverage data entries pair an average and a usage page count with copy,
            /// printer and fax, in that order.
            /// </summary>
            CoverageDataEntryAvgCopyOid = GatewayDeviceProperty.COVERAGE_DATA_ENTRY_AVERAGE_COPY,
            CoverageDataEntryAvgPrinterOid = GatewayDeviceProperty.COVERAGE_DATA_ENTRY_AVERAGE_PRINTER,
            CoverageDataEntryAvgFaxOid = GatewayDeviceProperty.COVERAGE_DATA_ENTRY_AVERAGE_FAX,
            CoverageDataEntryUsgPageCopyOid = GatewayDeviceProperty.COVERAGE_DATA_ENTRY_USAGE_PAGE_COPY,
            CoverageDataEntryUsgPagePrinterOid = GatewayDeviceProperty.COVERAGE_DATA_ENTRY_USAGE_PAGE_PRINTER,
            CoverageDataEntryUsgPageFaxOid = GatewayDeviceProperty.COVERAGE_DATA_ENTRY_USAGE_PAGE_FAX,
            DocumentModelName = GatewayDeviceProperty.DOCUMENT_MODEL_NAME,
            DocumentMaxCapacityOid = GatewayDeviceProperty.DOCUMENT_MAX_CAPACITY,
            /// <summary>
            /// The memory members come in threes per medium (total size, used size, write protect)
            /// for CF, HDD, RAM disk, RAM, SD card, SSD and USB; each maps to the MEMORY_ constant
            /// of the same medium and kind.
            /// </summary>
            CFTotalOp = GatewayDeviceProperty.MEMORY_CF_TOTAL_SIZE,
            CFUsedOp = GatewayDeviceProperty.MEMORY_CF_USED_SIZE,
            CFWriteProtectOp = GatewayDeviceProperty.MEMORY_CF_WRITE_PROTECT,
            HddTotalOp = GatewayDeviceProperty.MEMORY_HDD_TOTAL_SIZE,
            HddUsedOp = GatewayDeviceProperty.MEMORY_HDD_USED_SIZE,
            HddWriteProtectOp = GatewayDeviceProperty.MEMORY_HDD_WRITE_PROTECT,
            RamDiskTotalOp = GatewayDeviceProperty.MEMORY_RAMDISK_TOTAL_SIZE,
            RamDiskUsedOp = GatewayDeviceProperty.MEMORY_RAMDISK_USED_SIZE,
            RamDiskWriteProtectOp = GatewayDeviceProperty.MEMORY_RAMDISK_WRITE_PROTECT,
            RamTotalOp = GatewayDeviceProperty.MEMORY_RAM_TOTAL_SIZE,
            RamUsedOp = GatewayDeviceProperty.MEMORY_RAM_USED_SIZE,
            RamWriteProtectOp = GatewayDeviceProperty.MEMORY_RAM_WRITE_PROTECT,
            SDTotalOp = GatewayDeviceProperty.MEMORY_SDCARD_TOTAL_SIZE,
            SDUsedOp = GatewayDeviceProperty.MEMORY_SDCARD_USED_SIZE,
            SDWriteProtectOp = GatewayDeviceProperty.MEMORY_SDCARD_WRITE_PROTECT,
            SsdTotalOp = GatewayDeviceProperty.MEMORY_SSD_TOTAL_SIZE,
            SsdUsedOp = GatewayDeviceProperty.MEMORY_SSD_USED_SIZE,
            SsdWriteProtectOp = GatewayDeviceProperty.MEMORY_SSD_WRITE_PROTECT,
            UsbTotalOp = GatewayDeviceProperty.MEMORY_USB_TOTAL_SIZE,
            UsbUsedOp = GatewayDeviceProperty.MEMORY_USB_USED_SIZE,
            UsbWriteProtectOp = GatewayDeviceProperty.MEMORY_USB_WRITE_PROTECT,
            DefaultUnitInformationSerialNumber = GatewayDeviceProperty.DEFAULT_UNIT_INFORMATION_SERIAL_NUMBER,
            EmlationName = GatewayDeviceProperty.EMULATION_NAME,
            EmlationNumber = GatewayDeviceProperty.EMULATION_NUMBER
        }
    }
}
