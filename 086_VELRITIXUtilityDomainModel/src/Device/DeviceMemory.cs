using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// The device memory.
    /// </summary>
    [DataContract(Name = "deviceMemory")]
    public class DeviceMemory
    {
        /// <summary>
        /// Only members marked DataMember cross the wire. The used-size, write-protect, HDD, SSD
        /// and USB members are IgnoreDataMember, so they exist only in process memory.
        /// </summary>
        private int? totalMemory;
        private int? totalUsedSize;
        /// <summary>
        /// Write-protect flags are nullable, so "unknown" (null) stays separate from "not
        /// protected" (false).
        /// </summary>
        private bool? totalMemoryWriteProtect;
        /// <summary>
        /// The combined HDD/SSD pair and the separate HDD and SSD fields are independent. No setter
        /// copies one into another, so callers must fill whichever set they read.
        /// </summary>
        private int? hddssdCapacity;
        private int? hddssdFreeSpace;
        private int? memoryCardCapacity;
        private int? memoryCardFreeSpace;
        private int? memoryCardUsedSize;
        private bool? memoryCardWriteProtect;
        private int? operationRomCapacity;
        private int? ramDiskCapacity;
        private int? ramDiskUsedSize;
        private bool? ramDiskWriteProtect;
        private bool? isRAMDisk;
        private int? sdCardCapacity;
        private int? sdCardFreeSpace;
        private int? sdCardUsedSize;
        private bool? sdCardWriteProtect;
        private int? hddCapacity;
        private int? hddUsedSize;
        private bool? hddWriteProtect;
        private int? ssdCapacity;
        private int? ssdUsedSize;
        private bool? ssdWriteProtect;
        private int? usbCapacity;
        private int? usbUsedSize;
        private bool? usbWriteProtect;

        /// <summary>
        ///  Gets or sets the total memory.
        /// </summary>
        /// <value> The total memory. </value>
        [DataMember(Name = "totalMemory")]
        public int? TotalMemory
        {
            // TotalMemory is serialized, but its used size and write-protect flag are not. A
            // receiver sees the total only.
            get
            {
                return this.totalMemory;
            }
            set
            {
                this.totalMemory = value;
            }
        }

        /// <summary>
        ///  Gets or sets the total memory used size.
        /// </summary>
        /// <value> The total memory used size. </value>
        [IgnoreDataMember]
        public int? TotalMemoryUsedSize
        {
            // Ignored members are left at their defaults after deserialization. For nullable types
            // that is null, so a round trip through a message loses these values.
            get
            {
                return this.totalUsedSize;
            }
            set
            {
                this.totalUsedSize = value;
            }
        }

        /// <summary>
        ///  Gets or sets the total memory write protect.
        /// </summary>
        /// <value> The total memory write protect. </value>
        [IgnoreDataMember]
        public bool? TotalMemoryWriteProtect
        {
            get
            {
                return this.totalMemoryWriteProtect;
            }
            set
            {
                this.totalMemoryWriteProtect = value;
            }
        }

        /// <summary>
        ///  Gets or sets the HDD ssd free space.
        /// </summary>
        /// <value> The free space. </value>
        [DataMember(Name = "hddssdFreeSpace")]
        public int? HddssdFreeSpace
        {
            // Free space and capacity are stored separately and never compared. Free space larger
            // than capacity, or a negative value, is kept as given.
            get
            {
                return this.hddssdFreeSpace;
            }
            set
            {
                this.hddssdFreeSpace = value;
            }
        }

        /// <summary>
        ///  Gets or sets the HDD ssd capacity.
        /// </summary>
        /// <value> The HDD ssd capacity. </value>
        [DataMember(Name = "hddssdCapacity")]
        public int? HddssdCapacity
        {
            get
            {
                return this.hddssdCapacity;
            }
            set
            {
                this.hddssdCapacity = value;
            }
        }

        /// <summary>
        ///  Gets or sets the memory card free space.
        /// </summary>
        /// <value> The memory card free space. </value>
        [DataMember(Name = "memoryCardFreeSpace")]
        public int? MemoryCardFreeSpace
        {
            // For the memory card, free space and capacity are sent, while used size is kept
            // local. Receivers cannot rebuild used size unless they subtract free space from
            // capacity themselves.
            get
            {
                return this.memoryCardFreeSpace;
            }
            set
            {
                this.memoryCardFreeSpace = value;
            }
        }

        /// <summary>
        ///  Gets or sets the memory card capacity.
        /// </summary>
        /// <value> The memory card capacity. </value>
        [DataMember(Name = "memoryCardCapacity")]
        public int? MemoryCardCapacity
        {
            get
            {
                return this.memoryCardCapacity;
            }
            set
            {
                this.memoryCardCapacity = value;
            }
        }

        /// <summary>
        ///  Gets or sets the memory card used size.
        /// </summary>
        /// <value> The memory card used size. </value>
        [IgnoreDataMember]
        public int? MemoryCardUsedSize
        {
            get
            {
                return this.memoryCardUsedSize;
            }
            set
            {
                this.memoryCardUsedSize = value;
            }
        }

        /// <summary>
        ///  Gets or sets the memory card write protect.
        /// </summary>
        /// <value> The memory card write protect. </value>
        [IgnoreDataMember]
        public bool? MemoryCardWriteProtect
        {
            get
            {
                return this.memoryCardWriteProtect;
            }
            set
            {
                this.memoryCardWriteProtect = value;
            }
        }

        /// <summary>
        ///  Gets or sets the operation rom capacity.
        /// </summary>
        /// <value> The operation rom capacity. </value>
        [DataMember(Name = "operationRomCapacity")]
        public int? OperationRomCapacity
        {
            // OperationRomCapacity has no used or free counterpart in this class.
            get
            {
                return this.operationRomCapacity;
            }
            set
            {
                this.operationRomCapacity = value;
            }
        }

        /// <summary>
        ///  Gets or sets the ram disk.
        /// </summary>
        /// <value> The ram disk. </value>
        [DataMember(Name = "ramDisk")]
        public bool? RamDisk
        {
            // The property RamDisk reads and writes the field isRAMDisk. Its wire name is
            // "ramDisk", so renaming the field does not affect messages.
            get { return this.isRAMDisk; }
            set { this.isRAMDisk = value; }
        }

        /// <summary>
        ///  Gets or sets the ram disk capacity.
        /// </summary>
        /// <value> The ram disk capacity. </value>
        [DataMember(Name = "ramDiskCapacity")]
        public int? RamDiskCapacity
        {
            // RAM disk capacity is serialized, but its used size and write-protect flag are not.
            get
            {
                return this.ramDiskCapacity;
            }
            set
            {
                this.ramDiskCapacity = value;
            }
        }

        /// <summary>
        ///  Gets or sets the ram disk used size.
        /// </summary>
        /// <value> The ram disk used size. </value>
        [IgnoreDataMember]
        public int? RamDiskUsedSize
        {
            get
            {
                return this.ramDiskUsedSize;
            }
            set
            {
                this.ramDiskUsedSize = value;
            }
        }

        /// <summary>
        ///  Gets or sets the ram disk write protect.
        /// </summary>
        /// <value> The ram disk write protect. </value>
        [IgnoreDataMember]
        public bool? RamDiskWriteProtect
        {
            get
            {
                return this.ramDiskWriteProtect;
            }
            set
            {
                this.ramDiskWriteProtect = value;
            }
        }

        /// <summary>
        ///  Gets or sets the sd card free space.
        /// </summary>
        /// <value> The sd card free space. </value>
        [DataMember(Name = "sdCardFreeSpace")]
        public int? SdCardFreeSpace
        {
            // The SD card follows the memory card pattern: free space and capacity are serialized,
            // while used size and write protect stay local.
            get
            {
                return this.sdCardFreeSpace;
            }
            set
            {
                this.sdCardFreeSpace = value;
            }
        }

        /// <summary>
        ///  Gets or sets the sd card capacity.
        /// </summary>
        /// <value> The sd card capacity. </value>
        [DataMember(Name = "sdCardCapacity")]
        public int? SdCardCapacity
        {
            get
            {
                return this.sdCardCapacity;
            }
            set
            {
                this.sdCardCapacity = value;
            }
        }

        /// <summary>
        ///  Gets or sets the sd card used size.
        /// </summary>
        /// <value> The sd card used size. </value>
        [IgnoreDataMember]
        public int? SdCardUsedSize
        {
            get
            {
                return this.sdCardUsedSize;
            }
            set
            {
                this.sdCardUsedSize = value;
            }
        }

        /// <summary>
        ///  Gets or sets the sd card write protect.
        /// </summary>
        /// <value> The sd card write protect. </value>
        [IgnoreDataMember]
        public bool? SdCardWriteProtect
        {
            get
            {
                return this.sdCardWriteProtect;
            }
            set
            {
                this.sdCardWriteProtect = value;
            }
        }

        /// <summary>
        ///  Gets or sets the HDD capacity.
        /// </summary>
        /// <value> The HDD capacity. </value>
        [IgnoreDataMember]
        public int? HddCapacity
        {
            // HDD, SSD and USB values are all IgnoreDataMember. Every one of them stays null after
            // deserialization, even if the sender set it.
            get
            {
                return this.hddCapacity;
            }
            set
            {
                this.hddCapacity = value;
            }
        }

        /// <summary>
        ///  Gets or sets the HDD used size.
        /// </summary>
        /// <value> The HDD used size. </value>
        [IgnoreDataMember]
        public int? HddUsedSize
        {
            get
            {
                return this.hddUsedSize;
            }
            set
            {
                this.hddUsedSize = value;
            }
        }

        /// <summary>
        ///  Gets or sets the HDD write protect.
        /// </summary>
        /// <value> The HDD write protect. </value>
        [IgnoreDataMember]
        public bool? HddWriteProtect
        {
            get
            {
                return this.hddWriteProtect;
            }
            set
            {
                this.hddWriteProtect = value;
            }
        }

        /// <summary>
        ///  Gets or sets the SSD capacity.
        /// </summary>
        /// <value> The SSD capacity. </value>
        [IgnoreDataMember]
        public int? SsdCapacity
        {
            get
            {
                return this.ssdCapacity;
            }
            set
            {
                this.ssdCapacity = value;
            }
        }

        /// <summary>
        ///  Gets or sets the SSD used size.
        /// </summary>
        /// <value> The SSD used size. </value>
        [IgnoreDataMember]
        public int? SsdUsedSize
        {
            get
            {
                return this.ssdUsedSize;
            }
            set
            {
                this.ssdUsedSize = value;
            }
        }

        /// <summary>
        ///  Gets or sets the SSD write protect.
        /// </summary>
        /// <value> The SSD write protect. </value>
        [IgnoreDataMember]
        public bool? SsdWriteProtect
        {
            get
            {
                return this.ssdWriteProtect;
            }
            set
            {
                this.ssdWriteProtect = value;
            }
        }

        /// <summary>
        ///  Gets or sets the USB capacity.
        /// </summary>
        /// <value> The USB capacity. </value>
        [IgnoreDataMember]
        public int? UsbCapacity
        {
            // USB values are plain nullable ints with no unit conversion here. Any unit is
            // whatever the caller used when setting them.
            get
            {
                return this.usbCapacity;
            }
            set
            {
                this.usbCapacity = value;
            }
        }

        /// <summary>
        ///  Gets or sets the USB used size.
        /// </summary>
        /// <value> The USB used size. </value>
        [IgnoreDataMember]
        public int? UsbUsedSize
        {
            get
            {
                return this.usbUsedSize;
            }
            set
            {
                this.usbUsedSize = value;
            }
        }

        /// <summary>
        ///  Gets or sets the USB write protect.
        /// </summary>
        /// <value> The USB write protect. </value>
        [IgnoreDataMember]
        public bool? UsbWriteProtect
        {
            get
            {
                return this.usbWriteProtect;
            }
            set
            {
                this.usbWriteProtect = value;
            }
        }
    }
}
