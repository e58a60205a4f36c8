using System;


namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    //Enumerations for all instances of memory
    public class Memory
    {
        /// <summary>
        /// Location codes as reported by the device; the numeric values are matched against device
        /// data, so they must not be renumbered.
        /// </summary>
        public enum MemoryLocation
        {
            PcCardA = 0,                    //PCCardASlot
            PcCardB = 1,                    //PCCardBSlot
            OptionalROMSocket = 2,          //OptionalROMSocket
            ResidentFront = 3,              //ResidentFront
            DownloadArea = 4,               //DownloadArea
            HardDisk = 5,                   //HardDisk
            CompactFlash = 6,               //CompactFlash
            InnerHardDisk = 7,              //InnerHardDisk
            SSD = 8,                        //SSD
            Sdcard = 9,                     //SDCard
            InnerSSD = 10                   //InnerSSD
        }
        //Memory types applicable to kcprtMemoryDeviceTable
        public enum MemoryType
        {
            ROM = 0,                        //ROM
            FLASH = 1,                      //FLASH
            DRAM = 3,                       //DRAM
            STORAGE = 4                     //STORAGE
        }
    }
}
