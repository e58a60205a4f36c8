using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.Common;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.FieldChecker
{
    /// <summary>
    /// Checks one CSV field of an imported device user: required or not, the device's character
    /// pattern (or a checker of its own) and the maximum length.
    /// </summary>
    internal class CsvFieldChecker
    {
        private static readonly Lazy<ILogger<CsvFieldChecker>> Logger = IoC.Instance().GetLazy<ILogger<CsvFieldChecker>>();

        private readonly CharPatterns? _pattern;
        private readonly ITextChecker _checker;

        /// <summary>
        /// A field checked against a character pattern, and against <paramref name="checker"/> too
        /// when one is given.
        /// </summary>
        public CsvFieldChecker(bool isRequired, CharPatterns pattern, ITextChecker checker, int maxLength)
        {
            IsRequired = isRequired;
            _pattern = pattern;
            _checker = checker;
            MaxLength = maxLength;
        }

        /// <summary>
        /// A field checked by <paramref name="checker"/> alone, without a character pattern.
        /// </summary>
        public CsvFieldChecker(bool isRequired, ITextChecker checker, int maxLength)
        {
            IsRequired = isRequired;
            _checker = checker;
            MaxLength = maxLength;
        }

        /// <summary>
        /// An empty value fails when the field is required.
        /// </summary>
        public bool IsRequired { get; }

        public int MaxLength { get; }

        /// <summary>
        /// True when the value may be imported. A null value is replaced by an empty one.
        /// </summary>
        public bool IsValid(ref string value)
        {
            value ??= string.Empty;
            if (value.Length == 0)
            {
                return !IsRequired;
            }

            if (value.Length > MaxLength)
            {
                return false;
            }

            if (_pattern.HasValue)
            {
                // CharSets keeps its own copy of the pattern names; a name it lacks has no rule there.
                if (Enum.TryParse(_pattern.Value.ToString(), out CharSets.CharPatterns pattern))
                {
                    if (!string.IsNullOrEmpty(CharSets.IsMatchPattern(pattern, value)))
                    {
                        return false;
                    }
                }
                else
                {
                    Logger.Value.LogDebug("CsvFieldChecker: no rule for character pattern {0}", _pattern.Value);
                }
            }

            return _checker == null || _checker.Check(value);
        }
    }
}
