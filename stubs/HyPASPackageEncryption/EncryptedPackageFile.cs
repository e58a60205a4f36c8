// Stand-in for the HyPAS package decryption (VELRITIX.AccessDevice.HyPASController.Encryption) that
// part 073 calls for uploaded .fwp bundles; no part holds it and no registry serves it. The bundle's
// cipher and key are the device maker's and unknown here, so nothing is decrypted: every .fwp bundle
// is refused and the log says why. Plain .pkg uploads do not pass through here.
using System;
using System.IO;

namespace VELRITIX.AccessDevice.HyPASController.Encryption
{
    /// <summary>
    /// An encrypted HyPAS bundle (.fwp) on disk, which holds the .pkg packages as a zip archive.
    /// </summary>
    public class EncryptedPackageFile
    {
        private readonly string path;

        /// <summary>
        /// Takes the path of the bundle as saved from the upload.
        /// </summary>
        public EncryptedPackageFile(string path)
        {
            this.path = path ?? throw new ArgumentNullException(nameof(path));
        }

        /// <summary>
        /// Would return the bundle's zip archive decrypted. The cipher is not known here, so this
        /// throws for every bundle, after checking that the file exists.
        /// </summary>
        public Stream GetDecryptedPkgZipFile(string path)
        {
            var file = path ?? this.path;
            if (!File.Exists(file))
            {
                throw new FileNotFoundException("The HyPAS bundle was not found.", file);
            }

            throw new NotSupportedException("HyPAS .fwp bundles cannot be decrypted here: the bundle encryption is not known; upload the .pkg packages instead.");
        }
    }
}
