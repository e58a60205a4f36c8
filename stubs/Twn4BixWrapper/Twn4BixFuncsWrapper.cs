// Stand-in for the card reader maker's TWN4 .bix file reader (Twn4BixWrapper) that part 040's
// Elatec firmware controller calls to check a card reader firmware bundle; no part holds it and no
// registry serves it. The .bix format is the maker's and unknown here, so no bundle is read:
// loading throws and the controller reports the file as not valid.
using System;
using System.IO;

namespace Twn4BixWrapper
{
    /// <summary>
    /// Reads the header of a TWN4 .bix bundle: firmware type, compatibility and versions.
    /// </summary>
    public class Twn4BixFuncsWrapper
    {
        private const string Unknown = "TWN4 .bix bundles cannot be read here: the bundle format is not known.";

        /// <summary>
        /// Would load the bundle at path. The format is not known, so this throws for every file,
        /// after checking that the file exists.
        /// </summary>
        public void loadFile(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("The .bix bundle was not found.", path);
            }

            throw new NotSupportedException(Unknown);
        }

        // No bundle is ever loaded, so none of the header values can be given.
        public int getFirmwareType() => throw new InvalidOperationException(Unknown);

        public int getFWCompatibility() => throw new InvalidOperationException(Unknown);

        public int getAPPCompatibility() => throw new InvalidOperationException(Unknown);

        public int getMajorVersion() => throw new InvalidOperationException(Unknown);

        public int getMinorVersion() => throw new InvalidOperationException(Unknown);

        public int getAppMajorVersion() => throw new InvalidOperationException(Unknown);

        public int getAppMinorVersion() => throw new InvalidOperationException(Unknown);
    }
}
