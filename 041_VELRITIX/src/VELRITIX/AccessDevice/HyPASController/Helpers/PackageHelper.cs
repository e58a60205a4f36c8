/*
 * Reads the fixed binary header of an application package, from a file path or a byte array. It
 * exposes the KMC marker, two header version pairs, per-language application names, version, ID
 * and the activation flag. Both constructors feed a stream to InitializePackageHelper, which
 * parses the header once; the properties only return what it stored. The package kind follows from
 * the second header's major version (2 for HyPAS, 153 for mobile), and IsPeckageValid combines
 * that with the marker.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace VELRITIX.AccessDevice.HyPASController.Helpers
{
    public sealed class PackageHelper
    {
        public const int HyPASMajorVersion = 2;
        public const int MobileMajorVersion = 153;

        private readonly string fileName;
        public bool IsKMC => isKmc;
        public string FileName => fileName;
        public int Header1MajorVersion => header1MajorVersion;
        public int Header1MinorVersion => header1MinorVersion;
        public int Header2MajorVersion => header2MajorVersion;
        public int Header2MinorVersion => header2MinorVersion;
        public string ApplicationName => appName;
        public string ApplicationVersion => appVersion;
        public string ApplicationID => appId;
        public bool IsActivationRequired => isActivationRequired;
        public Hashtable LocalizedNames => localizedNames;

        private bool isKmc;
        private short header1MajorVersion;
        private short header1MinorVersion;
        private short header2MajorVersion;
        private short header2MinorVersion;
        private string appName = string.Empty;
        private string appVersion = string.Empty;
        private string appId = string.Empty;
        private bool isActivationRequired;
        /// <summary>
        /// Localized names are keyed by position: the i-th name field in the package gets
        /// languageCodes[i], so a package with three names fills only en-us, ja and de.
        /// </summary>
        private readonly string[] languageCodes = { "en-us", "ja", "de", "fr", "es", "it", "nl", "pt-br", "ru" };
        private readonly Hashtable localizedNames = new();

        /// <summary>
        /// Check if this is a valid package
        /// </summary>
        public bool IsPeckageValid
        {
            get
            {
                // A HyPAS package needs both the KMC marker and major version 2. A mobile package
                // counts as valid from major version 153 alone, whatever its first three bytes
                // are.
                var isValid = (IsKMC && IsHyPas) || IsMobile;
                return isValid;
            }
        }

        /// <summary>
        /// Check if it is a HyPAS package
        /// </summary>
        public bool IsHyPas => Header2MajorVersion == HyPASMajorVersion;

        /// <summary>
        /// Check if it is a Mobile package
        /// </summary>
        public bool IsMobile => Header2MajorVersion == MobileMajorVersion;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="packagePath">package location</param>
        public PackageHelper(string packagePath)
        {
            fileName = packagePath;

            using Stream stream = File.OpenRead(fileName);
            InitializePackageHelper(stream);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="package">package bytes</param>
        public PackageHelper(byte[] package)
        {
            fileName = string.Empty;

            using MemoryStream memoryStream = new(package);
            InitializePackageHelper(memoryStream);
        }

        private void InitializePackageHelper(Stream stream)
        {
            using BinaryReader br = new(stream);

            var length = br.BaseStream.Length;

            // Every failure inside the parse is swallowed. Fields read before the failure keep
            // their values and the rest stay at their defaults, so a stream that ends before the
            // second header version leaves IsPeckageValid false.
            try
            {
                var kmcID = new byte[3];
                short iHead1V1 = 0;
                short iHead1V2 = 0;

                // Bytes 0 to 2 hold the marker, compared with "KMC" as single-byte characters;
                // byte 3 is then skipped.
                br.Read(kmcID, 0, 3);

                var sb = new StringBuilder();
                sb.Append(Convert.ToChar(kmcID[0]));
                sb.Append(Convert.ToChar(kmcID[1]));
                sb.Append(Convert.ToChar(kmcID[2]));
                if (sb.ToString().Equals("KMC")) isKmc = true;

                br.ReadByte();

                var bData = new byte[4];
                bData = br.ReadBytes(4);

                // Reversing on little-endian hosts makes BitConverter read the bytes as
                // big-endian. This 4-byte value at offset 4 is read only to advance the stream.
                if (BitConverter.IsLittleEndian) Array.Reverse(bData);
                BitConverter.ToInt32(bData, 0);

                var header1MajorVer = new byte[2];
                var header1MinorVer = new byte[2];
                header1MajorVer = br.ReadBytes(2);
                header1MinorVer = br.ReadBytes(2);

                // Header 1 versions sit at offsets 8 and 10 as big-endian 16-bit values, so bytes
                // 00 02 give 2.
                if (BitConverter.IsLittleEndian) Array.Reverse(header1MajorVer);
                if (BitConverter.IsLittleEndian) Array.Reverse(header1MinorVer);

                iHead1V1 = BitConverter.ToInt16(header1MajorVer, 0);
                iHead1V2 = BitConverter.ToInt16(header1MinorVer, 0);

                header1MajorVersion = iHead1V1;
                header1MinorVersion = iHead1V2;

                // Three more 4-byte values at offsets 12, 16 and 20 are read and discarded to
                // reach header 2.
                bData = new byte[4];
                bData = br.ReadBytes(4);

                if (BitConverter.IsLittleEndian) Array.Reverse(bData);
                BitConverter.ToInt32(bData, 0);

                bData = new byte[4];
                bData = br.ReadBytes(4);

                if (BitConverter.IsLittleEndian) Array.Reverse(bData);
                BitConverter.ToInt32(bData, 0);

                bData = new byte[4];
                bData = br.ReadBytes(4);

                if (BitConverter.IsLittleEndian) Array.Reverse(bData);
                BitConverter.ToInt32(bData, 0);

                var header2MajorVer = new byte[2];
                var header2MinorVer = new byte[2];
                header2MajorVer = br.ReadBytes(2);
                header2MinorVer = br.ReadBytes(2);

                // Header 2 versions at offsets 24 and 26 decide the package kind: bytes 00 99 give
                // 153, the mobile version, and bytes 00 02 give 2, the HyPAS version.
                if (BitConverter.IsLittleEndian) Array.Reverse(header2MajorVer);
                if (BitConverter.IsLittleEndian) Array.Reverse(header2MinorVer);

                var iHead2V1 = BitConverter.ToInt16(header2MajorVer, 0);
                var iHead2V2 = BitConverter.ToInt16(header2MinorVer, 0);

                header2MajorVersion = iHead2V1;
                header2MinorVersion = iHead2V2;

                bData = new byte[4];
                bData = br.ReadBytes(4);

                if (BitConverter.IsLittleEndian) Array.Reverse(bData);
                BitConverter.ToInt32(bData, 0);

                // After one more skipped value at offset 28, offset 32 holds the big-endian count
                // of 256-byte name fields, which follow from offset 36.
                bData = new byte[4];
                bData = br.ReadBytes(4);

                if (BitConverter.IsLittleEndian) Array.Reverse(bData);

                var iLanguageCount = BitConverter.ToInt32(bData, 0);

                for (var i = 0; i < iLanguageCount; i++)
                {
                    // Each name field is zero padded. Trailing zero bytes are trimmed and the rest
                    // is decoded as UTF-8, so an all-zero field gives an empty string.
                    var applicationName = new byte[256];
                    br.Read(applicationName, 0, 256);

                    var index = applicationName.Length - 1;
                    while (index >= 0 && applicationName[index] == 0)
                        index--;

                    var temp = Encoding.UTF8.GetString(applicationName, 0, index + 1);

                    // The first name becomes ApplicationName, and any later empty name falls back
                    // to it, so every stored language has a non-empty entry whenever the first
                    // name is set.
                    if (i == 0)
                    {
                        appName = temp;
                    }

                    if (temp == string.Empty)
                    {
                        temp = appName;
                    }
                    // A count above nine runs past languageCodes and throws, which ends the parse
                    // through the catch below with the later fields unset.
                    localizedNames.Add(languageCodes[i], temp);
                }

                // A 128-byte block per language follows the names and is skipped; a negative count
                // throws here and also ends the parse.
                br.ReadBytes(128 * iLanguageCount);

                // Version (16 bytes) and ID (6 bytes) are fixed-width fields cut at the first zero
                // byte, each byte becoming one character, so a field holding "1.0" followed by
                // zeros gives "1.0".
                var applicationVersion = new byte[16];
                br.Read(applicationVersion, 0, 16);

                var sbAppVersion = new StringBuilder();
                for (var i = 0; i < 16; i++)
                {
                    if (applicationVersion[i] == 0)
                    {
                        break;
                    }

                    sbAppVersion.Append(Convert.ToChar(applicationVersion[i]));
                }

                appVersion = sbAppVersion.ToString();

                var applicationID = new byte[6];
                br.Read(applicationID, 0, 6);

                var sbAppID = new StringBuilder();
                for (var i = 0; i < 6; i++)
                {
                    if (applicationID[i] == 0)
                    {
                        break;
                    }

                    sbAppID.Append(Convert.ToChar(applicationID[i]));
                }

                appId = sbAppID.ToString();

                // Two skipped bytes, a 256-byte separator text and two 4-byte values come before
                // the activation flag.
                var dummy = new byte[2];
                br.Read(dummy, 0, 2);
                var separator = new byte[256];
                br.Read(separator, 0, 256);

                var sbSeparator = new StringBuilder();
                for (var i = 0; i < 256; i++)
                {
                    if (separator[i] == 0)
                    {
                        break;
                    }

                    sbSeparator.Append(Convert.ToChar(separator[i]));
                }

                var dummyData = new byte[4];
                br.Read(dummyData, 0, 4);

                dummyData = new byte[4];
                br.Read(dummyData, 0, 4);

                var required = new byte[4];
                br.Read(required, 0, 4);

                // The flag is a big-endian 32-bit value; only exactly 1 sets IsActivationRequired,
                // and any other value leaves it false.
                if (BitConverter.IsLittleEndian) Array.Reverse(required);
                if (BitConverter.ToInt32(required, 0) == 1)
                {
                    isActivationRequired = true;
                }

                return;
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Get localized application name
        /// </summary>
        /// <param name="sLangCode">Language code</param>
        /// <returns>localized application name</returns>
        public string GetLocalizedApplicationName(string sLangCode)
        {
            // The code is lowercased before lookup, so "JA" finds the "ja" entry. A code with no
            // stored name, or a helper with no names, returns ApplicationName instead, and a null
            // code throws once any name is stored.
            var name = ApplicationName;
            if ((localizedNames.Keys.Count != 0) && localizedNames[sLangCode.ToLower()] != null)
            {
                name = (string)localizedNames[sLangCode.ToLower()]!;
            }
            return name;
        }

        /// <summary>
        /// Override ToString method
        /// </summary>
        /// <returns>Converted string</returns>
        public override string ToString()
        {
            // Builds one line of space-led label and value pairs covering every public value,
            // including the derived package checks.
            var str = new StringBuilder();
            // Values read from the package or path are appended as plain text, so braces in them
            // are kept as they are.
            str.Append(" ID: " + ApplicationID);
            str.Append(" Name: " + ApplicationName);
            str.Append(" Version: " + ApplicationVersion);
            str.AppendFormat($" Is activation required: {IsActivationRequired}");
            str.AppendFormat($" Is peckage valid: {IsPeckageValid}");
            str.AppendFormat($" Is KMC: {IsKMC}");
            str.AppendFormat($" Is HyPAS: {IsHyPas}");
            str.AppendFormat($" Is mobile: {IsMobile}");
            str.Append(" File name: " + FileName);
            str.AppendFormat($" Header 1: {Header1MajorVersion}.{Header1MinorVersion}");
            str.AppendFormat($" Header 2: {Header2MajorVersion}.{Header2MinorVersion}");

            return str.ToString();
        }
    }
}
