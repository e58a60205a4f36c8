// Stand-in for the firmware package decryption (EncryptedFirmwareFile) that part 098's local
// firmware extractor calls for uploaded encrypted firmware packages; no part holds it and no
// registry serves it. The package cipher and key are the device maker's and unknown here, so
// nothing is decrypted: every encrypted package is refused and the log says why. Plain zip
// packages and .bix files do not pass through here.
using System;
using System.IO;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController
{
    /// <summary>
    /// An encrypted firmware package on disk, which holds the firmware files as a zip archive.
    /// </summary>
    public class EncryptedFirmwareFile
    {
        private readonly string path;

        /// <summary>
        /// Takes the path of the package as saved from the upload.
        /// </summary>
        public EncryptedFirmwareFile(string path)
        {
            this.path = path ?? throw new ArgumentNullException(nameof(path));
        }

        /// <summary>
        /// Would return the package's zip archive decrypted. The cipher is not known here, so this
        /// throws for every package, after checking that the file exists.
        /// </summary>
        public Stream GetDecryptedFwZipFile(string path)
        {
            var file = path ?? this.path;
            if (!File.Exists(file))
            {
                throw new FileNotFoundException("The firmware package was not found.", file);
            }

            throw new NotSupportedException("Encrypted firmware packages cannot be decrypted here: the package encryption is not known.");
        }
    }
}
