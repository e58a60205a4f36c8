namespace OBROVIK.Utility.Common.Common
{
    /// <summary>
    /// Makes file names that every file system accepts.
    /// </summary>
    public static class FilenameFormater
    {
        /// <summary>
        /// Replaces each character not allowed in file names by <paramref name="replacement"/> and
        /// appends the extension (lower case) when it is given.
        /// </summary>
        public static string GetCorrectFilename(string name, string extension, string replacement)
        {
            var invalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToHashSet();
            var result = string.Concat((name ?? string.Empty).Select(c => invalid.Contains(c) || char.IsControl(c) ? replacement ?? string.Empty : c.ToString())).Trim();
            if (!string.IsNullOrEmpty(extension))
            {
                result += "." + extension.TrimStart('.').ToLowerInvariant();
            }

            return result;
        }
    }
}
