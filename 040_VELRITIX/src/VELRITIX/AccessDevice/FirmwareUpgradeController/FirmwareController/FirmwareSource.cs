/*
 * Turns an upgrade location into a firmware source and loads firmware descriptions from it. Create
 * picks the HTTP-backed source for locations beginning with "http:" or "https:" and the local-file
 * source for anything else, such as drive, relative or network paths. The local source reads the
 * whole file into memory, hands the bytes to Firmware.Parse or Firmware.ParseDetails, and then
 * stamps the file's short and full names on the result. A missing file or a read error comes back
 * as a Firmware carrying a status, not as null.
 */
using System;
using System.IO;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController
{
    internal abstract class FirmwareSource
    {
        public abstract Firmware ObtainFirmware();
        public abstract Firmware ObtainFirmwareDetails(Firmware firmwareInfo);
        public abstract Firmware ObtainFirmware(string ElatecBixFirmwareVersion, string ElatecBixApplicationVersion);

        public static FirmwareSource Create(UpgradeSource source)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            if (source.Location.StartsWith("http:") || source.Location.StartsWith("https:"))
                return new HttpFirmwareSource(source.Location, source.Username, source.Password);

            return new LocalFirmwareSource(source.Location);
        }
    }

    internal class LocalFirmwareSource : FirmwareSource
    {
        private readonly FileInfo fileInfo;

        internal LocalFirmwareSource(string path)
        {
            // The same FileInfo serves every later call, so each Obtain method re-checks existence
            // and re-reads the file on its own.
            fileInfo = new FileInfo(path);
        }

        public override Firmware ObtainFirmware()
        {
            var f = new Firmware();

            // A missing file is not an exception: the caller gets a Firmware whose only meaningful
            // field is Status.
            if (!fileInfo.Exists)
            {
                f.Status = FirmwareStatus.FileDoesNotExist;
                return f;
            }

            f.FirmwareFileInfoName = fileInfo.Name;
            f.FirmwareFileInfoFullName = fileInfo.FullName;

            byte[] input;

            var buffer = new byte[32768];

            // OpenRead sits outside the try, so a failure to open the file (for example, access
            // denied) propagates to the caller instead of becoming InputStreamError.
            using (var fs = fileInfo.OpenRead())
            {
                try
                {
                    using (var ms = new MemoryStream())
                    {
                        // Copies in 32 KB chunks until Read returns 0; a 70,000-byte file takes
                        // reads of 32768, 32768 and 4464 bytes, then a final 0.
                        while (true)
                        {
                            int read = fs.Read(buffer, 0, buffer.Length);
                            if (read <= 0)
                                break;

                            ms.Write(buffer, 0, read);
                        }

                        input = ms.ToArray();
                    }
                }
                catch (Exception)
                {
                    // Any exception while reading is collapsed into a null buffer, which the check
                    // below turns into InputStreamError.
                    input = null;
                }
            }

            if (input == null)
            {
                f = new Firmware();
                f.Status = FirmwareStatus.InputStreamError;
                return f;
            }

            // Parse may return null, and null is passed straight back to the caller, so the file
            // names are only set on a real result.
            f = Firmware.Parse(input, fileInfo);
            if (f != null)
            {
                f.FirmwareFileInfoName = fileInfo.Name;
                f.FirmwareFileInfoFullName = fileInfo.FullName;
            }
            return f;
        }

        /// <summary>
        /// Reads the file exactly as ObtainFirmware does, but parses with ParseDetails so the
        /// caller's existing Firmware can shape the result.
        /// </summary>
        public override Firmware ObtainFirmwareDetails(Firmware firmwareInfo)
        {
            var f = new Firmware();

            if (!fileInfo.Exists)
            {
                f.Status = FirmwareStatus.FileDoesNotExist;
                return f;
            }

            f.FirmwareFileInfoName = fileInfo.Name;
            f.FirmwareFileInfoFullName = fileInfo.FullName;

            byte[] input;

            var buffer = new byte[32768];

            using (var fs = fileInfo.OpenRead())
            {
                try
                {
                    using (var ms = new MemoryStream())
                    {
                        while (true)
                        {
                            int read = fs.Read(buffer, 0, buffer.Length);
                            if (read <= 0)
                                break;

                            ms.Write(buffer, 0, read);
                        }

                        input = ms.ToArray();
                    }
                }
                catch (Exception)
                {
                    input = null;
                }
            }

            if (input == null)
            {
                f = new Firmware();
                f.Status = FirmwareStatus.InputStreamError;
                return f;
            }

            f = Firmware.ParseDetails(input, fileInfo, firmwareInfo);
            if (f != null)
            {
                f.FirmwareFileInfoName = fileInfo.Name;
                f.FirmwareFileInfoFullName = fileInfo.FullName;
            }
            return f;
        }
        /// <summary>
        /// Never opens the file: an existing file whose extension is exactly ".bix"
        /// (case-sensitive) yields a ready card-reader Firmware with Status Ok, and any other
        /// existing file gets a Firmware whose fields stay at their defaults.
        /// </summary>
        public override Firmware ObtainFirmware(string ElatecBixFirmwareVersion, string ElatecBixApplicationVersion)
        {
            var f = new Firmware();

            if (!fileInfo.Exists)
            {
                f.Status = FirmwareStatus.FileDoesNotExist;
                return f;
            }

            if (fileInfo.Extension.Equals(".bix"))
            {
                f.Type = Firmware.FIRMWARE_TYPE_ELATEC;
                f.Version = "-";
                f.Category = "Card reader";
                f.FirmwareFileInfoName = fileInfo.Name;
                f.FirmwareFileInfoFullName = fileInfo.FullName;
                f.Status = FirmwareStatus.Ok;
                return f;
            }

            return f;
        }
    }

    internal class HttpFirmwareSource : FirmwareSource
    {
        private readonly string url;
        private readonly string userName;
        private readonly string password;

        internal HttpFirmwareSource(string url)
        {
            this.url = url;
        }

        /// <summary>
        /// Chains to the single-argument constructor so the URL is stored before the credentials.
        /// </summary>
        internal HttpFirmwareSource(string url, string userName, string password) : this(url)
        {
            this.userName = userName;
            this.password = password;
        }

        public override Firmware ObtainFirmware()
        {
            throw new NotImplementedException(url);
        }
        public override Firmware ObtainFirmwareDetails(Firmware firmwareInfo)
        {
            throw new NotImplementedException(url);
        }

        public override Firmware ObtainFirmware(string ElatecBixFirmwareVersion, string ElatecBixApplicationVersion)
        {
            throw new NotImplementedException(url);
        }
    }
}
