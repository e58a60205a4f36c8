/*
 * Supplies the named secrets of the installation and caches each one for the life of the process.
 * An environment variable takes precedence over a key file; a missing or empty key file is filled
 * with a fresh random secret. The key folder comes from its own environment variable, otherwise
 * from the common or the per-user application data folder, whichever can be written.
 */
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.Security
{
    /// <summary>
    /// Gives the named secrets of this installation (encryption passphrases, preset passwords).
    /// A secret is taken from the environment variable OBROVIK_SECRET_&lt;name&gt; when set,
    /// otherwise from the file &lt;name&gt;.key in the installation's key folder; a missing file
    /// is created once with a new random secret.
    /// </summary>
    public class PasswordProvider
    {
        private const string EnvironmentPrefix = "OBROVIK_SECRET_";
        private const string KeyFolderVariable = "OBROVIK_KEY_FOLDER";

        private static readonly object SyncRoot = new object();
        private static readonly Dictionary<string, string> Cache = new Dictionary<string, string>(StringComparer.Ordinal);

        public static string GetPassword(string name)
        {
            // Names with path separators or other invalid file name characters are refused,
            // because the name becomes part of a file path.
            if (string.IsNullOrWhiteSpace(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new ArgumentException("Invalid secret name", nameof(name));
            }

            // The lock covers the whole lookup, including file creation, so threads asking for the
            // same new secret at once create and return one value.
            lock (SyncRoot)
            {
                // Once cached, later changes to the environment variable or the key file are not
                // seen until the process restarts.
                if (Cache.TryGetValue(name, out var cached))
                {
                    return cached;
                }

                var secret = Environment.GetEnvironmentVariable(EnvironmentPrefix + name);
                // An empty variable counts as unset.
                if (string.IsNullOrEmpty(secret))
                {
                    secret = ReadOrCreate(name);
                }

                Cache[name] = secret;
                return secret;
            }
        }

        private static string ReadOrCreate(string name)
        {
            var folder = GetKeyFolder();
            var file = Path.Combine(folder, name + ".key");

            if (File.Exists(file))
            {
                // The stored text is trimmed; a file holding only whitespace is treated as missing
                // and overwritten with a new secret.
                var stored = File.ReadAllText(file).Trim();
                if (stored.Length > 0)
                {
                    return stored;
                }
            }

            // 32 random bytes give a 44-character base64 secret.
            var secret = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
            Directory.CreateDirectory(folder);
            File.WriteAllText(file, secret);
            // On Unix-like systems the file is limited to owner read and write after it has been
            // written.
            if (!OperatingSystem.IsWindows())
            {
                File.SetUnixFileMode(file, UnixFileMode.UserRead | UnixFileMode.UserWrite);
            }

            // The logger may be unavailable, so logging is skipped when Log() returns null.
            Log()?.LogInformation($"GetPassword(): created a new secret \"{name}\"");
            return secret;
        }

        /// <summary>
        /// A folder from OBROVIK_KEY_FOLDER is used exactly as given, while the fallback folders
        /// get OBROVIK/keys appended.
        /// </summary>
        private static string GetKeyFolder()
        {
            var configured = Environment.GetEnvironmentVariable(KeyFolderVariable);
            if (!string.IsNullOrEmpty(configured))
            {
                return configured;
            }

            var root = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            if (string.IsNullOrEmpty(root) || !CanWrite(root))
            {
                root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }

            return Path.Combine(root, "OBROVIK", "keys");
        }

        /// <summary>
        /// Writability is probed by creating the OBROVIK subfolder and writing and deleting a test
        /// file; any exception means false, and the created subfolder stays behind.
        /// </summary>
        private static bool CanWrite(string folder)
        {
            try
            {
                var probe = Path.Combine(folder, "OBROVIK");
                Directory.CreateDirectory(probe);
                var test = Path.Combine(probe, ".write-test");
                File.WriteAllText(test, string.Empty);
                File.Delete(test);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Any failure to resolve the logger from IoC, for example before the container is set up,
        /// yields null instead of an exception.
        /// </summary>
        private static ILogger<PasswordProvider> Log()
        {
            try
            {
                return IoC.Instance()?.GetLazy<ILogger<PasswordProvider>>()?.Value;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
