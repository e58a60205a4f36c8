/*
 * Reads a firmware file from disk and turns it into a Firmware object, reporting a missing or
 * unreadable file through Status instead of throwing. The parameterless and base-firmware
 * overloads share the same read loop: the whole file is copied in 32 KB chunks into a MemoryStream
 * and then handed to Firmware.Parse or Firmware.ParseDetails. The model/version overload never
 * reads the file and only recognises the .bix extension. OpenRead sits outside the try in both
 * reading overloads, so an error while opening the file reaches the caller, while an error during
 * reading becomes InputStreamError.
 */
namespace Buffers {

    using System;
    using System.IO;
    using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
    using OBROVIK.Utility.DomainModel.Object;

    internal class FileFirmwareLoader : FirmwareSource {

        /// <summary>
        /// Built once from the constructor's path and used by every overload for the existence
        /// check, the name fields and reading.
        /// </summary>
        private readonly FileInfo file;

        internal FileFirmwareLoader(String path) {
            this.file = new FileInfo(path);
        }

        public override Firmware Load() {
            Firmware firmware = new Firmware();
            if (!this.file.Exists) {
                firmware.Status = FirmwareStatus.FileDoesNotExist;
                return firmware;
            }

            firmware.FirmwareFileInfoName = this.file.Name;
            firmware.FirmwareFileInfoFullName = this.file.FullName;
            byte[] array;
            // Each Read fills at most this many bytes, so an 80,000-byte file might arrive as
            // 32768, 32768 and 14464 bytes before Read returns 0.
            byte[] buffer = new Byte[32768];
            using (FileStream fileStream = this.file.OpenRead()) {
                try {
                    using (MemoryStream memoryStream = new MemoryStream()) {
                        while (true) {
                            Int32 count = fileStream.Read(buffer, 0, buffer.Length);
                            // Read returns 0 only at end of stream, so the bytes gathered so far
                            // are the complete file.
                            if (count <= 0) {
                                array = memoryStream.ToArray();
                                break;
                            }

                            memoryStream.Write(buffer, 0, count);
                        }
                    }
                }
                catch (Exception) {
                    // Null marks a failed read and is tested right after the streams are disposed.
                    array = null;
                }
            }

            if (array == null) {
                // A fresh Firmware is returned, so the name fields set earlier are not carried
                // onto this result.
                firmware = new Firmware();
                firmware.Status = FirmwareStatus.InputStreamError;
                return firmware;
            }

            // Parse's result replaces the earlier object, and the file names are stamped on it
            // again; if Parse returns null, null goes back to the caller.
            firmware = Firmware.Parse(array, this.file);
            if (firmware != null) {
                firmware.FirmwareFileInfoName = this.file.Name;
                firmware.FirmwareFileInfoFullName = this.file.FullName;
            }

            return firmware;
        }

        public override Firmware Load(Firmware baseFirmware) {
            Firmware firmware = new Firmware();
            if (!this.file.Exists) {
                firmware.Status = FirmwareStatus.FileDoesNotExist;
                return firmware;
            }

            firmware.FirmwareFileInfoName = this.file.Name;
            firmware.FirmwareFileInfoFullName = this.file.FullName;
            byte[] array;
            byte[] buffer = new Byte[32768];
            using (FileStream fileStream = this.file.OpenRead()) {
                try {
                    using (MemoryStream memoryStream = new MemoryStream()) {
                        while (true) {
                            Int32 count = fileStream.Read(buffer, 0, buffer.Length);
                            if (count <= 0) {
                                array = memoryStream.ToArray();
                                break;
                            }

                            memoryStream.Write(buffer, 0, count);
                        }
                    }
                }
                catch (Exception) {
                    array = null;
                }
            }

            if (array == null) {
                firmware = new Firmware();
                firmware.Status = FirmwareStatus.InputStreamError;
                return firmware;
            }

            // Same flow as the parameterless overload, except that parsing also receives the
            // caller's base firmware.
            firmware = Firmware.ParseDetails(array, this.file, baseFirmware);
            if (firmware != null) {
                firmware.FirmwareFileInfoName = this.file.Name;
                firmware.FirmwareFileInfoFullName = this.file.FullName;
            }

            return firmware;
        }

        public override Firmware Load(String model, String version) {
            Firmware firmware = new Firmware();
            if (!this.file.Exists) {
                firmware.Status = FirmwareStatus.FileDoesNotExist;
                return firmware;
            }

            // string.Equals compares ordinally and case-sensitively, so ".BIX" does not match and
            // the freshly created Firmware is returned with no fields set here.
            if (this.file.Extension.Equals(".bix")) {
                firmware.Type = Firmware.FIRMWARE_TYPE_ELATEC;
                // The file content is not read on this path, so the version is a fixed dash
                // instead of a parsed value.
                firmware.Version = "-";
                firmware.Category = FirmwareType.CardReader;
                firmware.FirmwareFileInfoName = this.file.Name;
                firmware.FirmwareFileInfoFullName = this.file.FullName;
                firmware.Status = FirmwareStatus.Ok;
                return firmware;

            }

            return firmware;
        }

    }

}
